using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;

namespace Google.Draroro.HardwareInfo
{
    /// <summary>
    /// Reads the hardware description from WMI. Every call runs its queries anew; a failing query
    /// throws (ManagementException, or PlatformNotSupportedException where there is no WMI).
    /// </summary>
    public static class Retriever
    {
        private const string CimScope = @"root\cimv2";
        private const string StorageScope = @"root\Microsoft\Windows\Storage";

        public static List<CpuEntry> GetCpuEntriesFromWmi()
        {
            return Query(CimScope,
                "SELECT Manufacturer, Name, NumberOfCores, NumberOfLogicalProcessors, CurrentClockSpeed, MaxClockSpeed FROM Win32_Processor",
                o => new CpuEntry
                {
                    CpuManufacturer = o["Manufacturer"] as string,
                    CpuVersion = o["Name"] as string,
                    NumCores = o["NumberOfCores"] as uint?,
                    NumLogicalProcessors = o["NumberOfLogicalProcessors"] as uint?,
                    CurrentClockSpeedMhz = o["CurrentClockSpeed"] as uint?,
                    MaxClockSpeedMhz = o["MaxClockSpeed"] as uint?,
                });
        }

        public static List<GpuEntry> GetGpuEntriesFromWmi()
        {
            return Query(CimScope,
                "SELECT Name, DriverVersion, AdapterRAM, AdapterCompatibility FROM Win32_VideoController",
                o => new GpuEntry
                {
                    Name = o["Name"] as string,
                    DriverVersion = o["DriverVersion"] as string,
                    AdapterRamBytes = o["AdapterRAM"] as uint?,
                    Manufacturer = o["AdapterCompatibility"] as string,
                });
        }

        public static List<DiskEntry> GetDiskEntriesFromWmi()
        {
            // Partitions name their disk by number; a physical disk's DeviceId is that number.
            var partitions = Query(StorageScope, "SELECT DiskNumber, DriveLetter FROM MSFT_Partition",
                o => new
                {
                    DiskNumber = Convert.ToString(o["DiskNumber"]),
                    DriveLetter = o["DriveLetter"] is char letter && letter != '\0' ? letter + ":" : null,
                });

            return Query(StorageScope, "SELECT DeviceId, BusType, MediaType, Size FROM MSFT_PhysicalDisk",
                o => new DiskEntry
                {
                    DriveLetters = partitions
                        .Where(p => p.DriveLetter != null && p.DiskNumber == o["DeviceId"] as string)
                        .Select(p => p.DriveLetter)
                        .ToList(),
                    DiskSizeBytes = o["Size"] as ulong?,
                    Bus = (DiskEntry.BusType)Convert.ToInt32(o["BusType"] ?? 0),
                    Media = (DiskEntry.MediaType)Convert.ToInt32(o["MediaType"] ?? 0),
                });
        }

        public static List<MemoryEntry> GetMemoryEntriesFromWmi()
        {
            return Query(CimScope, "SELECT PartNumber, ConfiguredClockSpeed, Capacity FROM Win32_PhysicalMemory",
                o => new MemoryEntry
                {
                    PartNumber = (o["PartNumber"] as string)?.Trim(),
                    ConfiguredClockSpeed = o["ConfiguredClockSpeed"] as uint?,
                    CapacityBytes = o["Capacity"] as ulong?,
                });
        }

        public static PageFileState GetPageFileState()
        {
            return Query(CimScope, "SELECT AutomaticManagedPagefile FROM Win32_ComputerSystem",
                    o => new PageFileState { IsAutomaticManagedPageFile = o["AutomaticManagedPagefile"] as bool? ?? false })
                .FirstOrDefault();
        }

        public static MotherboardEntry GetMotherboardEntryFromWmi()
        {
            return Query(CimScope, "SELECT Manufacturer, Product FROM Win32_BaseBoard",
                    o => new MotherboardEntry
                    {
                        Manufacturer = o["Manufacturer"] as string,
                        Product = o["Product"] as string,
                    })
                .FirstOrDefault();
        }

        private static List<T> Query<T>(string scope, string query, Func<ManagementBaseObject, T> read)
        {
            using (var searcher = new ManagementObjectSearcher(scope, query))
            using (var results = searcher.Get())
            {
                var entries = new List<T>();
                foreach (ManagementBaseObject o in results)
                {
                    using (o)
                    {
                        entries.Add(read(o));
                    }
                }
                return entries;
            }
        }
    }
}
