using System.Collections.Generic;

namespace Google.Draroro.HardwareInfo
{
    /// <summary>
    /// One Win32_Processor. A value the query does not give stays null.
    /// </summary>
    public struct CpuEntry
    {
        public string CpuManufacturer { get; set; }
        public string CpuVersion { get; set; }
        public uint? NumCores { get; set; }
        public uint? NumLogicalProcessors { get; set; }
        public uint? CurrentClockSpeedMhz { get; set; }
        public uint? MaxClockSpeedMhz { get; set; }
    }

    /// <summary>
    /// One Win32_VideoController.
    /// </summary>
    public struct GpuEntry
    {
        public string Name { get; set; }
        public string DriverVersion { get; set; }
        public uint? AdapterRamBytes { get; set; }
        public string Manufacturer { get; set; }
    }

    /// <summary>
    /// One MSFT_PhysicalDisk with the letters ("C:") of the partitions on it.
    /// </summary>
    public struct DiskEntry
    {
        /// <summary>
        /// MSFT_PhysicalDisk.MediaType values.
        /// </summary>
        public enum MediaType
        {
            Unspecified = 0,
            Hdd = 3,
            Ssd = 4,
            Scm = 5,
        }

        /// <summary>
        /// MSFT_PhysicalDisk.BusType values.
        /// </summary>
        public enum BusType
        {
            Unknown = 0,
            Scsi = 1,
            Atapi = 2,
            Ata = 3,
            Bus1394 = 4,
            Ssa = 5,
            FibreChannel = 6,
            Usb = 7,
            Raid = 8,
            Iscsi = 9,
            Sas = 10,
            Sata = 11,
            Sd = 12,
            Mmc = 13,
            Virtual = 14,
            FileBackedVirtual = 15,
            StorageSpaces = 16,
            Nvme = 17,
        }

        public List<string> DriveLetters { get; set; }
        public ulong? DiskSizeBytes { get; set; }
        public BusType Bus { get; set; }
        public MediaType Media { get; set; }
    }

    /// <summary>
    /// One Win32_PhysicalMemory module.
    /// </summary>
    public struct MemoryEntry
    {
        public string PartNumber { get; set; }
        public uint? ConfiguredClockSpeed { get; set; }
        public ulong? CapacityBytes { get; set; }
    }

    /// <summary>
    /// Win32_BaseBoard.
    /// </summary>
    public struct MotherboardEntry
    {
        public string Manufacturer { get; set; }
        public string Product { get; set; }
    }

    /// <summary>
    /// Win32_ComputerSystem.AutomaticManagedPagefile.
    /// </summary>
    public struct PageFileState
    {
        public bool IsAutomaticManagedPageFile { get; set; }
    }
}
