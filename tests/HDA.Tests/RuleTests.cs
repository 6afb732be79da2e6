/*
 * Unit tests of two static rules of HDAConnection. The first is the text form of an OPC item
 * identifier and its decoding back. The second is how IsFilteredOut weighs a filter list against a
 * browse path, where the last matching filter decides and a path that matches nothing gets the
 * opposite of the first filter's type.
 */
using System.Collections.Generic;
using Opc;
using Telneria.Link.Connector.HDA;
using Telneria.Link.Connector.HDA.Config;
using Xunit;

namespace HDA.Tests
{
    public class RuleTests
    {
        [Fact]
        public void ItemIdentifiersRoundTripThroughTheirDataId()
        {
            // With no item path the text is just the item name. With a path, "{<path>}" is put in
            // front of the name.
            Assert.Equal("A.B", HDAConnection.EncodeItemIdentifier(new ItemIdentifier("A.B")));
            Assert.Equal("{<Server1>}A.B", HDAConnection.EncodeItemIdentifier(new ItemIdentifier("Server1", "A.B")));

            var decoded = HDAConnection.DecodeItemIdentifier("{<Server1>}A.B");
            Assert.Equal("Server1", decoded.ItemPath);
            Assert.Equal("A.B", decoded.ItemName);
            // Text without the "{<...>}" prefix decodes to a null ItemPath.
            decoded = HDAConnection.DecodeItemIdentifier("A.B");
            Assert.Null(decoded.ItemPath);
            Assert.Equal("A.B", decoded.ItemName);
        }

        [Fact]
        public void FiltersStartOppositeToTheFirstAndTheLastMatchWins()
        {
            var none = new List<Filter>();
            // An empty list keeps every path.
            Assert.False(HDAConnection.IsFilteredOut(none, "anything"));

            var osi = new List<Filter> { new Filter("**/%OSI", FilterType.Exclude, true) };
            // "**" also matches zero levels, so "%OSI" at the top level is excluded. The next line
            // shows that a case difference still matches with this filter.
            Assert.True(HDAConnection.IsFilteredOut(osi, "%OSI"));
            Assert.True(HDAConnection.IsFilteredOut(osi, "a/b/%osi"));
            // "%osi2" does not match "%OSI". The first filter is an Exclude, so a path matching
            // nothing is kept.
            Assert.False(HDAConnection.IsFilteredOut(osi, "a/%osi2"));

            var include = new List<Filter>
            {
                new Filter("*", FilterType.Exclude, true),
                new Filter("a*", FilterType.Include, true),
                new Filter("abc", FilterType.Exclude, false)
            };
            // "ABC" matches the Exclude "*" and the Include "a*", both flagged true, but not
            // "abc", which is flagged false. The last match is therefore the Include.
            Assert.False(HDAConnection.IsFilteredOut(include, "ABC"));
            Assert.True(HDAConnection.IsFilteredOut(include, "xyz"));
            // "*" covers one level only, so "xyz/deeper" matches nothing and gets the opposite of
            // the first filter's Exclude.
            Assert.False(HDAConnection.IsFilteredOut(include, "xyz/deeper"));

            // A '/' inside a name is escaped by the browse path, so it is not a level.
            var slash = new List<Filter> { new Filter("*", FilterType.Include, true) };
            Assert.False(HDAConnection.IsFilteredOut(slash, @"a\/b"));
            // An unescaped slash makes two levels, so "*" does not match. Nothing matches, and the
            // path gets the opposite of the first filter's Include.
            Assert.True(HDAConnection.IsFilteredOut(slash, "a/b"));
        }
    }
}
