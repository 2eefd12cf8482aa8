/*
 * Video format codes 0 to 4, with VideoFormatUNKNOWN set apart at 255.
 */
using System.Windows;

namespace Bravenia.Model
{
	public enum VideoFormats
	{
		VideoFormatNTSC		=0,
		VideoFormatPAL			=1,
		VideoFormatSECAM		=2,
		VideoFormatCOMPONENT	=3,
		VideoFormatFrameBase	=4,
		VideoFormatUNKNOWN		=255
	}
}
