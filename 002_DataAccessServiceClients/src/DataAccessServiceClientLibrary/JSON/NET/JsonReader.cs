/*
 * Fetches JSON from an OData-style HTTP endpoint and turns it into CLR objects with a small
 * recursive-descent parser over a Newtonsoft token stream. Read sends the request, then
 * ReadAnyItem dispatches on the next token to ReadEntity for objects or ReadCollection for arrays,
 * and those two recurse into each other. Metadata from "__metadata" or "odata.metadata" properties
 * is passed down to nested reads and to the virtual factory hooks, which subclasses override to
 * choose the containers. By default objects become dictionaries and arrays become object lists.
 * All parsing shares one JsonTextReader field, which Dispose closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DataAccessServiceClientLibrary.JSON.NET
{
    public class JsonReader : IDisposable
    {
        /// <summary>
        /// Sent as request headers by ReadJToken and Read, so changes must be made before calling
        /// them.
        /// </summary>
        public string DataServiceVersion = "2.0";
        public string MaxDataServiceVersion = "3.0";

        // by default read into a dictionary
        protected static Type DefaultEntityType = typeof(Dictionary<string, object>);

        // by default read into a List<Object> collection
        protected static Type DefaultCollectionType = typeof(List<Object>);


        public class MetaData
        {
            public Object EntityType { get; set; }
            public string Uri { get; set; }
        }

        public static MetaData MetaDataMetaData = new MetaData() { EntityType = typeof(MetaData) };

        public JsonReader(string url)
        {
            this.url = url;
        }

        // Read as a JToken
        public JToken ReadJToken()
        {
            // A non-HTTP URI (for example file:) yields another WebRequest type, the cast gives
            // null, and the method returns null without sending anything.
            HttpWebRequest webreq = WebRequest.Create(new Uri(url)) as HttpWebRequest;
            if (webreq == null) { return null; }

            webreq.Headers.Add("DataServiceVersion", DataServiceVersion);
            webreq.Headers.Add("MaxDataServiceVersion", MaxDataServiceVersion);

            // Asks for the minimal-metadata JSON form, whose context arrives in an
            // "odata.metadata" string that ReadEntity parses.
            webreq.Accept = "application/json;odata=minimalmetadata";

            webreq.Credentials = System.Net.CredentialCache.DefaultCredentials;

            using (WebResponse webresp = webreq.GetResponse())
            {
                // convert the JSON stream from the response stream to a JToken
                Stream stream = webresp.GetResponseStream();
                // Kept in the field so Dispose can close it; the response itself is disposed when
                // this block ends.
                reader = new JsonTextReader(new StreamReader(stream));

                return JToken.Load(reader);
            }
        }

        public Object Read()
        {
            HttpWebRequest webreq = WebRequest.Create(new Uri(url)) as HttpWebRequest;
            if (webreq == null) { return null; }

            webreq.Headers.Add("DataServiceVersion", DataServiceVersion);
            webreq.Headers.Add("MaxDataServiceVersion", MaxDataServiceVersion);

            webreq.Accept = "application/json;odata=minimalmetadata";

            webreq.Credentials = System.Net.CredentialCache.DefaultCredentials;

            using (WebResponse webresp = webreq.GetResponse())
            {
                // convert the JSON stream from the response stream to a CLR Object
                Stream stream = webresp.GetResponseStream();
                reader = new JsonTextReader(new StreamReader(stream));

                // Null metadata at the top means the root is built without type information unless
                // the JSON supplies some.
                object root = ReadAnyItem(null);
                // A root object is unwrapped to its first value, e.g. {"value": [1, 2]} returns
                // the list [1, 2]; an array or scalar root is returned as is, and an empty root
                // object reads as null.
                if (root is Dictionary<string, object>)
                    foreach (object o in (root as Dictionary<string, object>).Values)
                    {
                        return o;
                    }

                return root;
            }
        }

        /// <summary>
        /// The default hooks ignore their arguments, so typed metadata only maps a name to the
        /// dictionary type and every object still becomes a Dictionary&lt;string, object&gt;.
        /// </summary>
        protected virtual object GetEntityType(string name) { return DefaultEntityType; }
        protected virtual object CreateEntity(MetaData metaData) { return new Dictionary<string, object>(); }
        protected virtual object CreateCollection(MetaData metaData, object entry) { return new List<object>(); }

        // Override to modify behavior
        protected virtual bool TrySetPropertyValue(object entity, string name, object value)
        {
            // A repeated property name overwrites the earlier value.
            if (entity is Dictionary<string, object>)
            {
                (entity as Dictionary<string, object>)[name] = value;
                return true;
            }
            return false;
        }
        protected virtual bool TryAddEntity(object collection, object entity)
        {
            if (collection is List<Object>)
            {
                (collection as List<object>).Add(entity);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Consumes one value starting at the next token; a scalar's value (null for JSON null) is
        /// returned directly, and null is also returned when the stream has ended.
        /// </summary>
        private object ReadAnyItem(MetaData metadata)
        {
            // Get the first JsonToken, and start looking for entity or collection markers
            while (reader.Read())
            {
                if(reader.TokenType == JsonToken.StartObject)        // {}
                {
                    return ReadEntity(metadata);
                }
                else if(reader.TokenType == JsonToken.StartArray)        // []
                {
                    return ReadCollection(metadata);
                }
                else
                {
                    return reader.Value;
                }
            }
            return null;
        }

        private object ReadEntity(MetaData metadata)
        {
            // Starts from the caller's metadata, so nested values inherit the enclosing entity's
            // type unless they carry their own.
            MetaData entityMetaData = metadata;

            string CurrentPropName = null;
            // Created lazily on the first ordinary property, so metadata must come before it to
            // affect CreateEntity, and an object with only metadata or no properties comes back as
            // null.
            object entity = null;


            while (reader.Read())
            {
                if (reader.TokenType == JsonToken.EndObject)        // {}
                    return entity;

                if(reader.TokenType == JsonToken.PropertyName)
                {
                    // Gather PropertyName
                    CurrentPropName = reader.Value as string;

                    if (CurrentPropName != null)
                    {
                        if (CurrentPropName.Equals("__metadata"))
                        {
                            // Get entity metaData, then read more
                            Dictionary<string, object> ed = ReadAnyItem(null) as Dictionary<string, object>;
                            entityMetaData = new MetaData();
                            if (ed != null)
                            {
                                object vo;
                                if (ed.TryGetValue("uri", out vo))
                                    entityMetaData.Uri = vo as string;
                                if (ed.TryGetValue("type", out vo))
                                    entityMetaData.EntityType = GetEntityType(vo as string);
                            }
                        }
                        else if (CurrentPropName.Equals("__deferred"))
                        {
                            // turn off nested grabbing
                            reader.Skip();
                        }
                        else if (CurrentPropName.Equals("odata.metadata"))
                        {
                            object Metadata = ReadAnyItem(null);
                            if (Metadata is string)
                            {
                                // string is uri then type
                                entityMetaData = new MetaData();
                                // E.g. "A#B" gives Uri "A" and a type from "B"; a string without
                                // '#' leaves EntityType null.
                                String[] tmp = (Metadata as String).Split('#');
                                entityMetaData.Uri = tmp[0];
                                if (tmp.Length > 1)
                                    entityMetaData.EntityType = GetEntityType(tmp[1]);

                            }
                        }
                        else
                        {
                            object value = ReadAnyItem(entityMetaData);

                            if(entity == null)
                            {
                                entity = CreateEntity(entityMetaData);
                            }

                            // The hook's false result is ignored, so rejected properties vanish
                            // silently.
                            TrySetPropertyValue(entity, CurrentPropName, value);
                        }
                    }
                }
                else if(reader.TokenType == JsonToken.StartObject)   // {}
                {
                    // A bare object or array token here replaces the entity with the nested
                    // result.
                    entity = ReadEntity(entityMetaData);    // Read - a nested entity
                }
                else if(reader.TokenType == JsonToken.StartArray)        // []
                {
                    entity = ReadCollection(entityMetaData);
                }
                else
                {
                    // Any other token ends the entity early and returns that token's value.
                    return reader.Value;
                }
            }
            return entity;      // unexpected token-stream
        }

        private object ReadCollection(MetaData metadata)
        {
            MetaData collectionMetaData = metadata;

            object collection = null;

            while(reader.Read())
            {
                object entry = null;
                if (reader.TokenType == JsonToken.EndArray)
                    return collection;

                switch(reader.TokenType)
                {
                    case JsonToken.StartObject:
                        // Elements get the metadata passed in, not metadata picked up from earlier
                        // entries.
                        entry = ReadEntity(metadata);
                        break;
                    case JsonToken.StartArray:
                        entry = ReadCollection(metadata);
                        break;
                    default:
                        // Scalar entries are taken from the token at the current position.
                        entry = reader.Value;
                        break;
                }

                // JSON nulls and empty entities are dropped, so [null, {}] keeps no entries.
                if(entry != null)
                {
                    // A MetaData instance is not stored; it becomes the metadata handed to
                    // CreateCollection if the collection is not yet built.
                    if (entry is MetaData)
                        collectionMetaData = entry as MetaData;
                    else if (entry != null)
                    {
                        // Built from the first kept entry, so an empty array returns null rather
                        // than an empty list.
                        if (collection == null)
                            collection = CreateCollection(collectionMetaData, entry);

                        TryAddEntity(collection, entry);
                    }
                }
            }
            // Reached only when the stream ends before the closing bracket.
            return null;
        }

        public void Dispose()
        {
            if (reader != null)
            {
                reader.Close();
                reader = null;
            }
        }

        /// <summary>
        /// Shared by all parsing methods and replaced by each ReadJToken or Read call.
        /// </summary>
        JsonTextReader reader;
        string url;
    }
}
