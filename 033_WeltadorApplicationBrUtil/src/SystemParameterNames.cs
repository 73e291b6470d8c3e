/*
 * Names system parameters as enum members and holds no values for them. Each member's underlying
 * integer follows declaration order from zero, so reordering or inserting members changes any
 * stored numeric values.
 */
namespace Weltador.Application.Br.Util
{
    public enum SystemParameterNames
    {

        BA_ONLINE_HELP_BASE,
        ALLOW_NESTED_BASIC_REPEATERS,
        REPEATING_SHEETS_MAX_LIMIT,
        ALL_PARAMETER_VALUE,
        ENABLE_ALL_PARAMETER_VALUE,
        DEFAULT_DIM_LOV_SORTING,
        IEE_LOCATION,
        SATELLITE_ASSEMBLY_LOCATION,
        SYSTEM_URL,
        DOWNLOAD_URL,
        HELPSERVER,
        EXPORTWITHFORMULAS,
        CACHESIZE,
        INITIALSORTCOLUMN,
        INITIALSORTORDER,
        USEOBJECTIDINDATAPROVIDERS
    }
}
