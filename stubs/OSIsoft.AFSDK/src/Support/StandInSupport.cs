// Stand-in for the OSIsoft.AF.Support namespace of the AF SDK (imported by the wrappers, nothing used from it).
namespace OSIsoft.AF.Support
{
}
