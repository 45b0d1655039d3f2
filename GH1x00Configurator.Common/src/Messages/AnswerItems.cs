/*
 * Ring-count choices, valued 1, 2, 3, 5 and 8 for one through ten rings.
 */
namespace GH1x00Configurator.Common.Messages
{
	public enum AnswerItems
	{
		OneRings = 1,
		TwoRings = 2,
		TreeRings = 3,
		FiveRings = 5,
		TenRings = 8
	}
}
