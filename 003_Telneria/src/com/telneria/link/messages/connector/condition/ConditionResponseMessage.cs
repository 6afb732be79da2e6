/*
 * Holds the reply to a condition request as three levels of protocol buffer messages. The response
 * carries a repeated list of CapsuleData under field 1, each CapsuleData carries a start, an end
 * and a repeated list of Property under field 3, and each Property carries three strings. Every
 * level reads its fields by number through TableMessage and is filled through its own nested
 * Builder, whose overloads taking a builder call Build() before storing the result. All three
 * levels take their descriptor and accessor table from ConditionConnectionMessages, and the outer
 * static constructor touches that holder's Descriptor so those fields are initialized before they
 * are read.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.telneria.link.messages.connector.condition {
  /// <summary>
  /// The capsules found for a ConditionRequestMessage, paged like SignalResponseMessage.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class ConditionResponseMessage : pb::TableMessage<ConditionResponseMessage, ConditionResponseMessage.Builder> {
    private ConditionResponseMessage() { }
    public static ConditionResponseMessage DefaultInstance { get { return Default; } }
    /// <summary>
    /// The response's descriptor and accessor table are holder fields separate from those of
    /// CapsuleData and Property, so each level keeps its own field numbering starting at 1.
    /// </summary>
    public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.connector.condition.ConditionConnectionMessages.internal__static_com_telneria_link_messages_connector_condition_ConditionResponseMessage__Descriptor; } }
    protected override pb::FieldAccess.FieldAccessorTable<ConditionResponseMessage, Builder> InternalFieldAccessors {
      get { return global::com.telneria.link.messages.connector.condition.ConditionConnectionMessages.internal__static_com_telneria_link_messages_connector_condition_ConditionResponseMessage__FieldAccessorTable; }
    }
    public static Builder CreateBuilder() { return new Builder(); }
    /// <summary>
    /// A null prototype throws NullReferenceException, because ToBuilder is called on it.
    /// </summary>
    public static Builder CreateBuilder(ConditionResponseMessage prototype) { return prototype.ToBuilder(); }
    /// <summary>
    /// CapsuleList and CapsuleCount both address field 1, the repeated capsule list; the count
    /// comes from Count(1) rather than from the list object.
    /// </summary>
    public scg::IList<global::com.telneria.link.messages.connector.condition.ConditionResponseMessage.Types.CapsuleData> CapsuleList { get { return GetList<global::com.telneria.link.messages.connector.condition.ConditionResponseMessage.Types.CapsuleData>(1); } }
    public int CapsuleCount { get { return Count(1); } }
    /// <summary>
    /// HasHasMoreCapsules reports whether field 2 is present, while HasMoreCapsules returns its
    /// value; the doubled prefix follows the Has-plus-field-name pattern used for every optional
    /// field here.
    /// </summary>
    public bool HasHasMoreCapsules { get { return Has(2); } }
    public bool HasMoreCapsules { get { return Get<bool>(2); } }
    public bool HasCursor { get { return Has(3); } }
    /// <summary>
    /// Cursor, under field 3, is the only scalar field here whose builder offers a dedicated Clear
    /// method (ClearCursor).
    /// </summary>
    public long Cursor { get { return Get<long>(3); } }
    public bool HasErrorInfo { get { return Has(4); } }
    /// <summary>
    /// ErrorInfo, under field 4, is a message type from the com.telneria.link.messages namespace,
    /// not one nested in this class.
    /// </summary>
    public global::com.telneria.link.messages.ErrorInfo ErrorInfo { get { return Get<global::com.telneria.link.messages.ErrorInfo>(4); } }
    
    /// <summary>
    /// Types is a static container that scopes CapsuleData under the response and holds no state.
    /// </summary>
    public static class Types {
      /// <summary>
      /// One capsule: start and end (ns) and its named properties.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public sealed class CapsuleData : pb::TableMessage<CapsuleData, CapsuleData.Builder> {
        private CapsuleData() { }
        public static CapsuleData DefaultInstance { get { return Default; } }
        public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.connector.condition.ConditionConnectionMessages.internal__static_com_telneria_link_messages_connector_condition_ConditionResponseMessage_CapsuleData__Descriptor; } }
        protected override pb::FieldAccess.FieldAccessorTable<CapsuleData, Builder> InternalFieldAccessors {
          get { return global::com.telneria.link.messages.connector.condition.ConditionConnectionMessages.internal__static_com_telneria_link_messages_connector_condition_ConditionResponseMessage_CapsuleData__FieldAccessorTable; }
        }
        public static Builder CreateBuilder() { return new Builder(); }
        public static Builder CreateBuilder(CapsuleData prototype) { return prototype.ToBuilder(); }
        /// <summary>
        /// Start and End each have their own Has property, so a capsule can carry one bound without
        /// the other, and callers can tell an unset bound from one that was set.
        /// </summary>
        public bool HasStart { get { return Has(1); } }
        public long Start { get { return Get<long>(1); } }
        public bool HasEnd { get { return Has(2); } }
        public long End { get { return Get<long>(2); } }
        /// <summary>
        /// PropertyList and PropertyCount address field 3 of CapsuleData, the repeated list of
        /// Property messages, counted through Count(3).
        /// </summary>
        public scg::IList<global::com.telneria.link.messages.connector.condition.ConditionResponseMessage.Types.CapsuleData.Types.Property> PropertyList { get { return GetList<global::com.telneria.link.messages.connector.condition.ConditionResponseMessage.Types.CapsuleData.Types.Property>(3); } }
        public int PropertyCount { get { return Count(3); } }
        
        public static class Types {
          /// <summary>
          /// One capsule property: name, value and units.
          /// </summary>
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public sealed class Property : pb::TableMessage<Property, Property.Builder> {
            /// <summary>
            /// Property is the innermost level; its builder has setters but no Clear methods for
            /// its three string fields.
            /// </summary>
            private Property() { }
            public static Property DefaultInstance { get { return Default; } }
            public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.connector.condition.ConditionConnectionMessages.internal__static_com_telneria_link_messages_connector_condition_ConditionResponseMessage_CapsuleData_Property__Descriptor; } }
            protected override pb::FieldAccess.FieldAccessorTable<Property, Builder> InternalFieldAccessors {
              get { return global::com.telneria.link.messages.connector.condition.ConditionConnectionMessages.internal__static_com_telneria_link_messages_connector_condition_ConditionResponseMessage_CapsuleData_Property__FieldAccessorTable; }
            }
            public static Builder CreateBuilder() { return new Builder(); }
            public static Builder CreateBuilder(Property prototype) { return prototype.ToBuilder(); }
            /// <summary>
            /// Has checks the same number the paired getter reads, so a missing name, value or
            /// units can be told apart from a set one.
            /// </summary>
            public bool HasName { get { return Has(1); } }
            public string Name { get { return Get<string>(1); } }
            public bool HasValue { get { return Has(2); } }
            public string Value { get { return Get<string>(2); } }
            public bool HasUnits { get { return Has(3); } }
            public string Units { get { return Get<string>(3); } }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public sealed class Builder : pb::TableBuilder<Property, Builder> {
              /// <summary>
              /// Property's builder writes fields 1 to 3 in the numbering its getters read; for
              /// example, SetUnits stores under 3 and Units reads Get&lt;string&gt;(3).
              /// </summary>
              public string Name { get { return Result.Name; } set { Set(1, value); } }
              public Builder SetName(string value) { return Set(1, value); }
              public string Value { get { return Result.Value; } set { Set(2, value); } }
              public Builder SetValue(string value) { return Set(2, value); }
              public string Units { get { return Result.Units; } set { Set(3, value); } }
              public Builder SetUnits(string value) { return Set(3, value); }
            }
          }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class Builder : pb::TableBuilder<CapsuleData, Builder> {
          /// <summary>
          /// Start and End setters write fields 1 and 2, and each returns this builder, so a
          /// capsule can be built as SetStart(a).SetEnd(b) followed by AddProperty calls.
          /// </summary>
          public long Start { get { return Result.Start; } set { Set(1, value); } }
          public Builder SetStart(long value) { return Set(1, value); }
          public long End { get { return Result.End; } set { Set(2, value); } }
          public Builder SetEnd(long value) { return Set(2, value); }
          /// <summary>
          /// The builder's list and count read from Result, so they show the properties added so
          /// far to the capsule under construction.
          /// </summary>
          public scg::IList<global::com.telneria.link.messages.connector.condition.ConditionResponseMessage.Types.CapsuleData.Types.Property> PropertyList { get { return Result.PropertyList; } }
          public int PropertyCount { get { return Result.PropertyCount; } }
          public Builder AddProperty(global::com.telneria.link.messages.connector.condition.ConditionResponseMessage.Types.CapsuleData.Types.Property value) { return Add(3, value); }
          /// <summary>
          /// The overload taking a builder calls Build() at the moment of adding, so the list
          /// stores a built Property rather than the builder.
          /// </summary>
          public Builder AddProperty(global::com.telneria.link.messages.connector.condition.ConditionResponseMessage.Types.CapsuleData.Types.Property.Builder builderForValue) { return Add(3, builderForValue.Build()); }
          /// <summary>
          /// AddRangeProperty appends every element of values to field 3 in one call.
          /// </summary>
          public Builder AddRangeProperty(scg::IEnumerable<global::com.telneria.link.messages.connector.condition.ConditionResponseMessage.Types.CapsuleData.Types.Property> values) { return AddRange(3, values); }
          /// <summary>
          /// ClearProperty empties field 3 and returns this builder, so properties can be replaced
          /// by clearing and then adding again.
          /// </summary>
          public Builder ClearProperty() { return ClearField(3); }
        }
      }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::TableBuilder<ConditionResponseMessage, Builder> {
      /// <summary>
      /// CapsuleList and CapsuleCount on the builder read the response under construction through
      /// Result.
      /// </summary>
      public scg::IList<global::com.telneria.link.messages.connector.condition.ConditionResponseMessage.Types.CapsuleData> CapsuleList { get { return Result.CapsuleList; } }
      public int CapsuleCount { get { return Result.CapsuleCount; } }
      public Builder AddCapsule(global::com.telneria.link.messages.connector.condition.ConditionResponseMessage.Types.CapsuleData value) { return Add(1, value); }
      /// <summary>
      /// Builds the capsule at the moment of adding and appends the result to field 1.
      /// </summary>
      public Builder AddCapsule(global::com.telneria.link.messages.connector.condition.ConditionResponseMessage.Types.CapsuleData.Builder builderForValue) { return Add(1, builderForValue.Build()); }
      public Builder AddRangeCapsule(scg::IEnumerable<global::com.telneria.link.messages.connector.condition.ConditionResponseMessage.Types.CapsuleData> values) { return AddRange(1, values); }
      /// <summary>
      /// ClearCapsule empties field 1 and returns this builder so further calls can chain.
      /// </summary>
      public Builder ClearCapsule() { return ClearField(1); }
      /// <summary>
      /// A reply with more capsules waiting can be built as SetHasMoreCapsules(true).SetCursor(c),
      /// which writes fields 2 and 3 in turn, each call returning this builder.
      /// </summary>
      public bool HasMoreCapsules { get { return Result.HasMoreCapsules; } set { Set(2, value); } }
      public Builder SetHasMoreCapsules(bool value) { return Set(2, value); }
      public long Cursor { get { return Result.Cursor; } set { Set(3, value); } }
      public Builder SetCursor(long value) { return Set(3, value); }
      /// <summary>
      /// ClearCursor removes field 3, so HasCursor on the built message then reports it as absent.
      /// </summary>
      public Builder ClearCursor() { return ClearField(3); }
      public global::com.telneria.link.messages.ErrorInfo ErrorInfo { get { return Result.ErrorInfo; } set { Set(4, value); } }
      public Builder SetErrorInfo(global::com.telneria.link.messages.ErrorInfo value) { return Set(4, value); }
      /// <summary>
      /// The ErrorInfo.Builder overload calls Build() first and stores the result under field 4,
      /// the same number the message's ErrorInfo getter reads.
      /// </summary>
      public Builder SetErrorInfo(global::com.telneria.link.messages.ErrorInfo.Builder builderForValue) { return Set(4, builderForValue.Build()); }
    }
    static ConditionResponseMessage() {
      // Touches the holder's Descriptor so its static constructor runs before any descriptor field
      // here is read; the boolean result is discarded.
      object.ReferenceEquals(global::com.telneria.link.messages.connector.condition.ConditionConnectionMessages.Descriptor, null);
    }
  }
}

#endregion Designer generated code
