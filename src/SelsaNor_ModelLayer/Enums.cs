/*
 * Groups shared constants: warehouse status strings, a device category type, and enums for barcode
 * types, device categories, diagnostic ids, FMIP texts, logistics names, language ids and
 * countries.
 */
namespace SelsaNor_ModelLayer
{
    public static class Enums
    {
        /// <summary>
        /// Each constant equals its own name; being const, values are copied into calling
        /// assemblies at compile time, so changing one needs those rebuilt.
        /// </summary>
        public static class WarehouseStatus
        {
            public const string Reset = "Reset";
            public const string WarehouseFMIPLocked = "WarehouseFMIPLocked";
            public const string WarehouseFMIPUnLockedPending = "WarehouseFMIPUnLockedPending";
            public const string WarehouseInspected = "WarehouseInspected";
            public const string WarehouseLostStolen = "WarehouseLostStolen";
            public const string WarehouseReceived = "WarehouseReceived";
        }

        /// <summary>
        /// Numbered 0 to 4; three members spell Code 128 differently and ToString returns the exact
        /// spelling, so pick the member whose text the consumer expects.
        /// </summary>
        public enum BarcodeType
        {
            CODE128,
            CODE_128,
            Code128,
            DataMatrix,
            ucc128
        }

        /// <summary>
        /// Values jump from 4 to 8, so casting 5, 6 or 7 yields a value with no named member.
        /// </summary>
        public enum DeviceCategory
        {
            MobilePhones = 1,
            Tablets = 2,
            LaptopsWindows = 3,
            Ultrabooks = 4,
            Accessories = 8
        }

        /// <summary>
        /// Counts up from IMEI1 = 1 to DeviceColour = 9, matching the numbering of
        /// DiagnosticDataType.
        /// </summary>
        public enum DiagnosticID
        {
            IMEI1 = 1,
            IMEI2,
            OriginalSerialNumber,
            DeviceOSTypeAndMakeModelYear,
            DeviceOSVersion,
            Vendor,
            Model,
            DeviceSize,
            DeviceColour
        }

        public enum FmipDescription
        {
            LOCKED,
            activated
        }

        /// <summary>
        /// YES and yes are separate members; a case-sensitive parse tells them apart.
        /// </summary>
        public enum FmipResults
        {
            YES,
            yes,
            Locked,
            Non_FMIP_but_Lost_And_Stolen
        }

        public enum LogisticsName
        {
            BPost
        }

        /// <summary>
        /// Starts at 2; no member holds 1.
        /// </summary>
        public enum LanguageId
        {
            NLBE = 2,
            NLNL = 3
        }

        public static class DeviceCategoryType
        {
            /// <summary>
            /// Same numeric value as DeviceCategory.MobilePhones.
            /// </summary>
            public const int MOBILE = 1;
        }

        public enum Country
        {
            AU = 1,
            BE = 2,
            ZA = 3
        }
    }
}
