/*
 * Data shapes for rig status: GPU keeps each card's readings as strings, while RigInfo holds
 * numeric totals such as uptime, peak temperature and summed power.
 */
using System.Collections.Generic;

namespace EzWatcherClient
{
    public class GPU
    {
        public string ID { get; set; }
        public string Model { get; set; }
        public string Usage { get; set; }
        public string Temp { get; set; }
        public string FanSpeed { get; set; }
        public string PowerUsage { get; set; }
    }

    /// <summary>
    /// Adds rig totals and per-card status to the fields inherited from ReturnObject.
    /// </summary>
    class RigInfo : ReturnObject
    {
        public int GpuCount { get; set; }
        public double UpTime { get; set; }
        public string Profile { get; set; }
        public float MaxTemp { get; set; }
        public float SumPower { get; set; }
        public double AvgUsage { get; set; }
        /// <summary>
        /// Nothing here fills this list; it stays null until a caller assigns it.
        /// </summary>
        public List<GPU> GpuStatus { get; set; }
    }
}
