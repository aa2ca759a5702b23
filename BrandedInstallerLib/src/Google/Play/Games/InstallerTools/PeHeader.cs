using System;
using System.IO;
using System.Reflection;

namespace Google.Play.Games.InstallerTools
{
    /// <summary>
    /// The parts of a PE file's headers that locate data kept outside the image: the certificate
    /// table (where a signed installer carries its tag) and the end of the image (after which a
    /// payload may be appended).
    /// </summary>
    public sealed class PeHeader
    {
        private const int DosLfanewOffset = 0x3C;
        private const uint PeSignature = 0x00004550; // "PE\0\0"
        private const ushort Pe32Magic = 0x10B;
        private const ushort Pe32PlusMagic = 0x20B;
        private const int CertificateTableIndex = 4;
        private const int SectionHeaderSize = 40;
        /// <summary>
        /// Entries of the certificate table are 8-byte aligned, so the table may start up to 7
        /// bytes after the last section.
        /// </summary>
        private const uint CertificateTableAlignment = 8;

        /// <summary>
        /// Reads the headers from the start of <paramref name="stream"/>, which is left at an
        /// unspecified position. Throws BadImageFormatException if it is not a PE file.
        /// </summary>
        public PeHeader(Stream stream)
        {
            var reader = new BinaryReader(stream);

            stream.Seek(DosLfanewOffset, SeekOrigin.Begin);
            var peHeaderOffset = reader.ReadUInt32();
            stream.Seek(peHeaderOffset, SeekOrigin.Begin);
            if (reader.ReadUInt32() != PeSignature)
            {
                throw new BadImageFormatException("No PE signature");
            }

            // COFF file header: Machine, NumberOfSections, TimeDateStamp, PointerToSymbolTable,
            // NumberOfSymbols, SizeOfOptionalHeader, Characteristics.
            reader.ReadUInt16();
            var numberOfSections = reader.ReadUInt16();
            stream.Seek(12, SeekOrigin.Current);
            var sizeOfOptionalHeader = reader.ReadUInt16();
            reader.ReadUInt16();

            var optionalHeaderStart = stream.Position;
            var magic = reader.ReadUInt16();
            if (magic != Pe32Magic && magic != Pe32PlusMagic)
            {
                throw new BadImageFormatException("Unknown optional header magic " + magic);
            }

            // SizeOfHeaders is at 60 in both forms; NumberOfRvaAndSizes and the data directories
            // follow the fields that PE32+ widens to 8 bytes.
            stream.Seek(optionalHeaderStart + 60, SeekOrigin.Begin);
            var sizeOfHeaders = reader.ReadUInt32();
            var directoriesStart = optionalHeaderStart + (magic == Pe32Magic ? 92 : 108);
            stream.Seek(directoriesStart, SeekOrigin.Begin);
            var numberOfDirectories = reader.ReadUInt32();
            if (numberOfDirectories > CertificateTableIndex)
            {
                // Unlike the other directories, the certificate table's address is a file offset.
                stream.Seek(directoriesStart + 4 + CertificateTableIndex * 8, SeekOrigin.Begin);
                CertificatesPosition = reader.ReadUInt32();
                CertificatesSize = reader.ReadUInt32();
            }

            // Section headers: SizeOfRawData at 16 and PointerToRawData at 20.
            ImageEnd = sizeOfHeaders;
            var sectionTableStart = optionalHeaderStart + sizeOfOptionalHeader;
            for (var i = 0; i < numberOfSections; i++)
            {
                stream.Seek(sectionTableStart + i * SectionHeaderSize + 16, SeekOrigin.Begin);
                var sizeOfRawData = reader.ReadUInt32();
                var pointerToRawData = reader.ReadUInt32();
                if (sizeOfRawData > 0)
                {
                    ImageEnd = Math.Max(ImageEnd, pointerToRawData + sizeOfRawData);
                }
            }
        }

        /// <summary>
        /// File offset of the certificate table; 0 if the file is not signed.
        /// </summary>
        public uint CertificatesPosition { get; }

        /// <summary>
        /// Size in bytes of the certificate table; 0 if the file is not signed.
        /// </summary>
        public uint CertificatesSize { get; }

        /// <summary>
        /// File offset just past the headers and the raw data of the last section.
        /// </summary>
        internal uint ImageEnd { get; }

        /// <summary>
        /// The size of the PE file proper, which is where an appended payload starts: the end of
        /// the image, or the end of the certificate table when the file was signed before the
        /// payload was appended (the table then sits right after the image).
        /// </summary>
        internal uint PeSize =>
            CertificatesSize > 0
            && CertificatesPosition >= ImageEnd
            && CertificatesPosition - ImageEnd < CertificateTableAlignment
                ? CertificatesPosition + CertificatesSize
                : ImageEnd;

        /// <summary>
        /// <see cref="PeSize"/> of the file the assembly was loaded from.
        /// </summary>
        public static uint GetPeSize(Assembly assembly)
        {
            using (var stream = File.Open(assembly.Location, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return new PeHeader(stream).PeSize;
            }
        }
    }
}
