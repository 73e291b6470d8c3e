// Stand-in for OLE Automation's picture type (stdole.dll, stdole.IPictureDisp), which Office command bar buttons take as
// their picture. Office is a host program that can't be had here.
namespace stdole
{
    public interface IPictureDisp
    {
    }
}
