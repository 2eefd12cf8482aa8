/*
 * Holds a compact video description for the UI layer and a video system enum in which NTSC is 0,
 * PAL is 1 and unknown is 2.
 */
namespace Bravenia.Model
{
    public struct VideoInfoOfUILayer
	{
		public uint widthSize;
		public uint heightSize;
        public ExDrpMediaTypeRef mediaType;
		public uint bitrate;
		public bool isNtsc;
        public ExDrpMpegVideoCodec videoCodec;
		public bool isNeedConvert720;
	}

	public enum VIDEO_SYSTEM_MODEL
	{
		VIDEO_SYSTEM_NTSC = 0,		//NTSC
		VIDEO_SYSTEM_PAL = 1,		//PAL
		VIDEO_SYSTEM_UNKNOWN = 2,
	};
}
