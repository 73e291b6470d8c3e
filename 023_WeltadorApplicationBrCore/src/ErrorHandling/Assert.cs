/*
 * Fail always throws a ReportException with the translated assertion-failed message and never
 * returns.
 */
using Weltador.Application.Br.Util;

namespace Weltador.Application.Br.Core.ErrorHandling
{
    public class Assert
    {
        public static void Fail()
        {
            throw new ReportException(Translations.Instance.MSGASSERTIONFAILED);
        }
    }
}
