/*
 * These tests drive ManageCache through ICacheManager. A list stored with Set comes back from Get
 * as its JSON text, not as the list object. Entries are kept apart by the first two constructor
 * arguments, and Remove clears only the entries of its own pair.
 */
using System.Collections.Generic;
using CacheManager;
using Newtonsoft.Json;
using SelsaNor_ModelLayer;
using Xunit;

namespace BussinessLayer.Tests
{
    public class CacheManagerTests
    {
        [Fact]
        public void ListsAreHandedBackAsJsonTextPerCacheManagerAndPartner()
        {
            ICacheManager cm = new ManageCache(7, 1, 0);
            cm.Set<IEnumerable<PhoneModel>>(CacheConstant.PhoneModelDetails, new List<PhoneModel> { new PhoneModel { SKUID = 11, DeviceModel = "iPhone X" }, new PhoneModel { SKUID = 12, DeviceModel = "Galaxy S9" } });

            // The value is JSON text, so it is deserialized to check that both items and their
            // order survived.
            string cached = cm.Get<dynamic>(CacheConstant.PhoneModelDetails);
            List<PhoneModel> phones = JsonConvert.DeserializeObject<List<PhoneModel>>(cached);
            Assert.Equal(new[] { 11, 12 }, phones.ConvertAll(p => p.SKUID));
            Assert.Equal("Galaxy S9", phones[1].DeviceModel);

            // Changing either the second argument (1 to 2) or the first (7 to 8) reads nothing.
            Assert.Null(new ManageCache(7, 2, 0).Get<dynamic>(CacheConstant.PhoneModelDetails));
            Assert.Null(new ManageCache(8, 1, 0).Get<object>(CacheConstant.PhoneModelDetails));
            Assert.Equal(cached, new ManageCache(7, 1).Get<object>(CacheConstant.PhoneModelDetails));
        }

        [Fact]
        public void AnEmptyListReadsAsTheTextTheCallersCompareWith()
        {
            ICacheManager cm = new ManageCache(7, 3, 0);
            cm.Set<IEnumerable<Price>>(CacheConstant.PricingDetails, new List<Price>());

            // An empty list reads back as the text "[]", not as null.
            Assert.Equal("[]", cm.Get<dynamic>(CacheConstant.PricingDetails));
        }

        [Fact]
        public void RemoveEmptiesOnlyItsOwnPartnersEntries()
        {
            ICacheManager cm = new ManageCache(7, 4, 0);
            ICacheManager other = new ManageCache(7, 5, 0);
            cm.Set(CacheConstant.GradingDetails, new List<Grading> { new Grading { TestID = 1 } });
            other.Set(CacheConstant.GradingDetails, new List<Grading> { new Grading { TestID = 2 } });

            Assert.True(cm.Remove());

            Assert.Null(cm.Get<object>(CacheConstant.GradingDetails));
            Assert.NotNull(other.Get<object>(CacheConstant.GradingDetails));
            Assert.False(cm.Remove());
        }
    }
}
