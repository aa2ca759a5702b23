/*
 * Translates the disk media and bus enums from the hardware-info layer into the metrics enums that
 * Recorder's GetDiskInvariants writes into DiskInvariants. Both methods are pure switches with no
 * shared state. Any input without its own case falls through to an unknown value instead of
 * throwing.
 */
using Google.Draroro.HardwareInfo;

namespace Google.Draroro.Metrics
{
    public class Utils
    {
        /// <summary>
        /// Each of Hdd, Ssd and Scm maps to its DiskMedia counterpart. Every other value, including
        /// one cast from an out-of-range integer, returns DiskMediaUnknown.
        /// </summary>
        public static DiskMediaType ConvertToMediaType(DiskEntry.MediaType mediaType)
        {
            switch (mediaType)
            {
                case DiskEntry.MediaType.Hdd:
                    return DiskMediaType.DiskMediaHdd;
                case DiskEntry.MediaType.Ssd:
                    return DiskMediaType.DiskMediaSsd;
                case DiskEntry.MediaType.Scm:
                    return DiskMediaType.DiskMediaScm;
                default:
                    return DiskMediaType.DiskMediaUnknown;
            }
        }

        /// <summary>
        /// Each listed bus type maps to the interface type of the same name, except Bus1394, which
        /// maps to Type1394.
        /// </summary>
        public static DiskInterfaceType ConvertToDiskInterfaceType(DiskEntry.BusType busType)
        {
            switch (busType)
            {
                case DiskEntry.BusType.Scsi:
                    return DiskInterfaceType.Scsi;
                case DiskEntry.BusType.Atapi:
                    return DiskInterfaceType.Atapi;
                case DiskEntry.BusType.Ata:
                    return DiskInterfaceType.Ata;
                case DiskEntry.BusType.Bus1394:
                    return DiskInterfaceType.Type1394;
                case DiskEntry.BusType.Ssa:
                    return DiskInterfaceType.Ssa;
                case DiskEntry.BusType.FibreChannel:
                    return DiskInterfaceType.FibreChannel;
                case DiskEntry.BusType.Usb:
                    return DiskInterfaceType.Usb;
                case DiskEntry.BusType.Raid:
                    return DiskInterfaceType.Raid;
                case DiskEntry.BusType.Iscsi:
                    return DiskInterfaceType.Iscsi;
                case DiskEntry.BusType.Sas:
                    return DiskInterfaceType.Sas;
                case DiskEntry.BusType.Sata:
                    return DiskInterfaceType.Sata;
                case DiskEntry.BusType.Sd:
                    return DiskInterfaceType.Sd;
                case DiskEntry.BusType.Mmc:
                    return DiskInterfaceType.Mmc;
                case DiskEntry.BusType.FileBackedVirtual:
                    return DiskInterfaceType.FileBackedVirtual;
                case DiskEntry.BusType.StorageSpaces:
                    return DiskInterfaceType.StorageSpaces;
                case DiskEntry.BusType.Nvme:
                    return DiskInterfaceType.Nvme;
                // A BusType value without a case here is reported as Unknown. A new value
                // therefore needs its own case to be reported as anything other than Unknown.
                default:
                    return DiskInterfaceType.Unknown;
            }
        }
    }
}
