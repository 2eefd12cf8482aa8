namespace Bravenia.Model
{	
	#region 媒体文件形式 MediaFileType

	/// <summary>
	/// 媒体文件形式
	/// </summary>
	public enum MediaFileType
	{
		/// <summary>
		/// Values count from zero in declared order and may be stored, so add new members at the
		/// end.
		/// </summary>
		Mpeg1 = 0,
		Mpeg2,
		Hdv1080i,			// HDV 1080i
		Avchd1080i,
		Mp4,				// MP4  (MPEG4)
		Mp4Avc,
		DvCodecAvi,			// Video Codec : DV  Container Format : AVI
		MicroMv,			// MICROMV
		Avi,				// AVI
        Wmv,                //WMV
        Mpeg2TS,            //Mpeg2
        Unknown,            //未知
        Picture,
        vms,                //vms
        Avchd720p,
	};
	#endregion
}
