/*
 * Tests the tag localized property collections: a group of per-language properties for one tag, a
 * list of such groups, and status objects that hold partner statuses. Separate tests cover lookup
 * by language number and property name, and index access that returns null when out of range.
 * Others cover removal by tag name or by instance, and the default values of two settings types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleLix;
using ElleLix.CloudHistorian.Contract;
using Xunit;

namespace HistorianTests
{
    public class ElleLixTests
    {
        /// <summary>
        /// Builds one property from a language number, a name and a value, to keep the Add calls
        /// short.
        /// </summary>
        private static TagLocalizedProperty Property(uint lcid, string name, string value) =>
            new TagLocalizedProperty { LCID = lcid, PropertyName = name, PropertyValue = value };

        [Fact]
        public void GroupLooksUpPropertiesByLanguage()
        {
            var group = new TagLocalizedPropertyGroup { TagName = "Reactor.Temp" };
            group.Add(Property(1033, "Description", "Temperature"));
            group.Add(Property(1031, "Description", "Temperatur"));
            // An entry whose name differs from the first only in case is kept as a separate item;
            // it doesn't replace the first.
            group.Add(Property(1033, "DESCRIPTION", "second"));
            group.Add(Property(1033, null, "unnamed"));

            // Item is indexed in Add order, so index 1 is the second property added.
            Assert.Equal("Temperatur", group.Item(1).PropertyValue);
            // The name match ignores case and the first match wins, which gives "Temperature"
            // rather than "second".
            Assert.Equal("Temperature", group.GetProperty(1033, "description").PropertyValue);
            Assert.Equal("unnamed", group.GetProperty(1033, null).PropertyValue);
            // 1033 + 0x1_0000_0000 is 4294968329, beyond uint; it matches nothing rather than
            // wrapping round to 1033.
            Assert.Null(group.GetProperty(1033 + 0x1_0000_0000UL, "Description"));
            Assert.Null(group.GetProperty(1036, "Description"));
            // All three entries for 1033 are returned, whatever their names, including the unnamed
            // one.
            Assert.Equal(3, group.GetProperties(1033).Count);
            Assert.Empty(group.GetProperties(1036));
        }

        [Fact]
        public void ItemOutOfRangeIsNull()
        {
            var group = new TagLocalizedPropertyGroup();
            group.Add(Property(1033, "a", "b"));
            var list = new TagLocalizedPropertyGroupList();
            list.Add(group);
            var statuses = new TagLocalizedPropertyGroupStatusList();
            statuses.Add(new TagLocalizedPropertyGroupStatus());

            Assert.Null(group.Item(1));
            // Index 2147483648, one past int.MaxValue, also gives null rather than an exception,
            // as does uint.MaxValue on the list.
            Assert.Null(group.Item(2147483648));
            Assert.Null(list.Item(uint.MaxValue));
            Assert.Same(group, list.Item(0));
            Assert.NotNull(statuses.Item(0));
            Assert.Null(statuses.Item(1));
        }

        [Fact]
        public void GroupListRemovesFirstExactMatchOrInstance()
        {
            var first = new TagLocalizedPropertyGroup { TagName = "T" };
            var second = new TagLocalizedPropertyGroup { TagName = "T" };
            var other = new TagLocalizedPropertyGroup { TagName = "U" };
            var list = new TagLocalizedPropertyGroupList();
            list.Add(first);
            list.Add(second);
            list.Add(other);

            // Removing by name is case sensitive, so "t" removes nothing, and null removes nothing
            // either.
            list.Remove("t");
            list.Remove((string)null);
            Assert.Equal(3, list.Count);
            // Only the first group named T goes, which leaves second at index 0.
            list.Remove("T");
            Assert.Same(second, list.Item(0));
            list.Remove(other);
            // A null instance is ignored, leaving only second.
            list.Remove((TagLocalizedPropertyGroup)null);
            Assert.Single(list);
        }

        [Fact]
        public void StatusCarriesItsPartners()
        {
            var error = ResultFactory.MakeResult(ErrorCode.Success, 1);
            var partner = new TagLocalizedPropertyGroupStatus("partner", true, true, error);
            var status = new TagLocalizedPropertyGroupStatus { TagName = "T" };
            // After this call ErrorOccurred reads true and Error is the same instance that was
            // passed in.
            status.SetTagLocalizedPropertiesStatus("server", false, true, error);
            // The same partner added twice counts twice, because the partner list keeps
            // duplicates.
            status.AddPartnerTagLocalizedPropertiesStatus(new List<TagLocalizedPropertyGroupStatus> { partner, partner });

            Assert.Equal("server", status.ServerName);
            Assert.Equal("T", status.TagName);
            Assert.True(status.ErrorOccurred);
            Assert.Same(error, status.Error);
            Assert.Equal(2, status.Length);
            Assert.Same(partner, status[1]);
            // A status built with this constructor has a null TagName, while the parameterless one
            // gives string.Empty.
            Assert.Null(partner.TagName);
            Assert.True(partner.Pending);
            var enumerator = status.GetEnumerator();
            Assert.True(enumerator.MoveNext());
            Assert.Same(partner, enumerator.Current);
            // The indexer throws when out of range, unlike Item on the lists, which returns null.
            Assert.Throws<ArgumentOutOfRangeException>(() => status[2]);

            // Clearing empties the partner list; a null list passed to Add then throws
            // ArgumentNullException.
            status.ClearTagLocalizedPropertiesStatus();
            Assert.Equal(0, status.Length);
            Assert.Throws<ArgumentNullException>(() => status.AddPartnerTagLocalizedPropertiesStatus(null));
        }

        [Fact]
        public void DefaultsAreTheDocumentedOnes()
        {
            var ns = new HistorianMetadataNamespace();
            var status = new HistorianStorageStatus();

            Assert.Equal("localhost", ns.MDSServerName);
            Assert.Equal("aahStorageEngine\\console", ns.StoragePipeName);
            Assert.Equal(0u, ns.MaxRuntimeTagCount);
            Assert.Equal(string.Empty, new TagLocalizedPropertyGroupStatus().TagName);
            // A fresh storage status starts with both flags true and its numeric fields zero.
            Assert.True(status.IsConnectedToServer);
            Assert.True(status.IsSFDataLost_Active);
            Assert.Equal(0u, status.SFSpaceAvailable_Active);
            Assert.Equal(0L, status.AreaVersion);
        }
    }
}
