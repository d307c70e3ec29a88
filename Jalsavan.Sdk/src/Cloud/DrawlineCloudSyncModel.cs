/*
 * Holds one drawing-file sync record as six string properties, all null until set: security,
 * indicator name and key, period, file name and file content.
 */
using System;

namespace Jalsavan.Sdk.Cloud
{
    sealed class DrawlineCloudSyncModel
    {
        public String SecurityCode { get; set; }

        public String IndicatorName { get; set; }

        public String IndicatorKey { get; set; }

        public String PeriodID { get; set; }

        public String FileName { get; set; }

        public String FileContent { get; set; }
    }
}
