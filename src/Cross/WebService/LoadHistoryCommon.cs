/*
 * Models a history response: a list of entries whose average score and failure rate may each be
 * absent.
 */
using System;
using LitJson;

namespace Cross.WebService
{
        [Serializable]
        public class LoadHistoryCommon : UtilityJsonObject
        {
                public Status[] list;

                public class Status
                {
                        public int? avgScore;
                        public int? failureRate;
                }
        }
}
