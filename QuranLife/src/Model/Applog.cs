/*
 * Log entry keyed by a Guid, pairing a device ID with its text.
 */
using SQLite;
using System;

namespace QuranLife.Model
{
    public class Applog
    {
        [PrimaryKey]
        public Guid Oid { get; set; }
        public string DeviceId { get; set; }
        public string LogText { get; set; }
    }
}
