// Replacement for the PRIDALIN toolkit's animation curve (not the maker's code): the same curve as
// AIS.AISAnimationCurve under the toolkit's other name.
namespace PRIDALIN
{
	public class PRIDALINAnimationCurve : AIS.AISAnimationCurve { }
}
