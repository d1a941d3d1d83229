/*
 * Declares the shape types and orientations a multistate shape can take.
 */
namespace PrisaRa
{
	public enum MultistateShapeType
	{
		Circle
	}

	public enum MultistateShapeOrientation
	{
		Horizontal, Vertical
    }
}
