/*
 * One slice of a multipart body: its exact byte count, then its bytes.
 */
namespace Weltador.Application.Docman.FileManagement
{
    using System.IO;

    internal interface IPart
    {
        long Length { get; }

        void Write(Stream stream);
    }
}
