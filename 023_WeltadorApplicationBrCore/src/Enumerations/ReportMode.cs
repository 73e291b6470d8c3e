/*
 * Report processing mode. Its explicit values 0 to 8 keep stored numbers stable.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
	public enum ReportMode
	{
		Design = 0,
		Execute = 1,
		Report = 2,
		XML = 3,
		View = 4,
		TEMPLATE_MANAGER = 5,
		Validate = 6,
		ValidateOnDefine = 7,
		ValidateOnRun = 8
	}
}
