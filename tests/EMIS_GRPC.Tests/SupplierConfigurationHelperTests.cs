/*
 * Checks how a supplier is looked up from a region and a CDB. A known CDB takes precedence over
 * the region, an unknown CDB falls back to the region's entry, and region names match
 * case-sensitively, so an unmatched pair throws `KeyNotFoundException`.
 */
using System.Collections.Generic;
using EMIS_GRPC;
using Xunit;

namespace EMIS_GRPC.Tests
{
    public class SupplierConfigurationHelperTests
    {
        [Fact]
        public void DevelopmentCdbWinsOverRegion()
        {
            Assert.Equal(("203.0.113.20", "DEV_SUPPLIER_ID_2"), SupplierConfigurationHelper.GetSupplier("England", "28826"));
        }

        [Fact]
        public void RegionIsTheFallbackForAnUnknownCdb()
        {
            Assert.Equal(("webinterop.cymru.nhs.uk", "WALES_SUPPLIER_ID"), SupplierConfigurationHelper.GetSupplier("Wales", "12345"));
        }

        [Fact]
        public void RegionMatchIsCaseSensitiveAndAnUnknownPairThrows()
        {
            Assert.Throws<KeyNotFoundException>(() => SupplierConfigurationHelper.GetSupplier("england", "12345"));
        }
    }
}
