/*
 * Maps a database identifier and a region name to a (host, supplier ID) pair. It checks a fixed
 * per-database table first, then a per-region table, and throws when neither matches.
 */
using System.Collections.Generic;

namespace EMIS_GRPC
{
    public class SupplierConfigurationHelper
    {
        /// <summary>
        /// The default comparer is case-sensitive, so "28824a" and "28824A" each need their own
        /// entry.
        /// </summary>
        private static readonly Dictionary<string, (string, string)> DevConfig = new Dictionary<string, (string, string)>
        {
            ["28824"] = ("203.0.113.10", "DEV_SUPPLIER_ID_1"),
            ["28824a"] = ("203.0.113.10", "DEV_SUPPLIER_ID_1"),
            ["28824A"] = ("203.0.113.10", "DEV_SUPPLIER_ID_1"),
            ["28826"] = ("203.0.113.20", "DEV_SUPPLIER_ID_2"),
            ["29393"] = ("203.0.113.10", "DEV_SUPPLIER_ID_1"),
            ["28575"] = ("10.207.114.225", "DEV_SUPPLIER_ID_3")
        };

        private static readonly Dictionary<string, (string, string)> SupplierIdByRegion = new Dictionary<string, (string, string)>
        {
            ["England"] = ("webInterop.spine.emis.thirdparty.nhs.uk", "ENGLAND_SUPPLIER_ID"),
            ["Wales"] = ("webinterop.cymru.nhs.uk", "WALES_SUPPLIER_ID")
        };

        public static (string, string) GetSupplier(string region, string cdb)
        {
            (string, string) devSupplier;
            // A cdb match wins even when the region is also known. A null cdb throws
            // ArgumentNullException here.
            if (DevConfig.TryGetValue(cdb, out devSupplier))
            {
                return devSupplier;
            }

            (string, string) regionSupplier;
            if (SupplierIdByRegion.TryGetValue(region, out regionSupplier))
            {
                return regionSupplier;
            }

            // Reached when neither table matches, for example an unlisted cdb with region
            // "Scotland".
            throw new KeyNotFoundException("The provided CDB or region does not match any known configurations.");
        }
    }
}
