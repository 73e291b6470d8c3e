/*
 * Declares a hook that turns a source-type name string into translated text.
 */
using System;

namespace Weltador.Application.Br.Util
{
    public interface ITranslateHelper
    {
        String GetTranslatedUsedSourceType(String enumSourceType);
    }
}
