/*
 * Maps a SerializerType to a new serializer, so each call returns a fresh object and no instance
 * is shared.
 */
using System;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.Serialize;

namespace Weltador.Application.Br.Core.Factory
{
    public class SerializerFactory
    {
        public static ISerializer GetSerializer(SerializerType type)
        {
            switch (type)
            {
                case SerializerType.Report:
                    return new ReportSerializer();
                case SerializerType.String:
                    return new StringSerializer();

                default:
                    // Any other SerializerType value throws NotSupportedException rather than
                    // returning null.
                    throw new NotSupportedException();
            }
        }
    }
}
