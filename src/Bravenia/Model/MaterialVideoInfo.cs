using System;
using System.Collections;

namespace Bravenia.Model
{
	/// <summary>
	/// 素材视频资料
	/// </summary>
	public struct MaterialVideoInfo
	{
		/// <summary>
		/// Video file details as read from the source.
		/// </summary>
		public string fileName;			//文件名
		public string createDate;		//文件作成日 / Windows的文件建立日的值
		public string changeDate;		//文件更新日 / Windows的文件更新日的值
		/// <summary>
		/// A uint caps the stored size at 4 GB minus one byte.
		/// </summary>
		public uint fileSize;			//文件容量(byte)
		public ArrayList cutInfo;		//切割信息
		public uint widthSize;  /// 解像度(水平)
		public uint heightSize; /// 解像度(垂直)
		public ExDrpMediaTypeRef mediaType;//媒体形态
		/// <summary>
		/// Whole seconds, so fractions of a second are lost.
		/// </summary>
		public uint duration;           //动画时间(单位是秒)
		public ExDrpVideoFormatRef videoFormat; //视频格式
		/// <summary>
		/// The aspect ratio is aspectNum over aspectDen, for example 16 over 9.
		/// </summary>
		public uint aspectDen;          // 画面比 分母
		public uint aspectNum;          // 画面比 分子
		public uint channels;           // 声道 (单声道/2声道)
		public uint audioStreamType;    // 音频记录形式
		public uint bitsPerSample;      // 采样Bit数
		public uint samplingRate;       // 采样频率(Hz)
		/// <summary>
		/// Frame rate is framerate over framerateBase; for example 30000 over 1001 gives about
		/// 29.97.
		/// </summary>
		public uint framerate;			// 画面帧频
		public uint framerateBase;		// 画面帧频基础值
		public uint Bitrate;            // 容量数 (bps)	
		public uint videoBitrate;	/// 视频容量数
		public Array thumbnailsPtr;		// 动画的thumbnails
		public Int64 frameNum;			// 动画总的帧数
		/// <summary>
		/// Float form of the frame rate kept next to the integer pair.
		/// </summary>
		public float frameRate;			// 画面帧频
        public uint aspectRatio;        // 宽高比。
        public uint codec;              //编码格式
        public string title;            //标题
        public string RecordingDateTime;//摄影日时
        public string ChannelName;      //频道名
        public string ProgramInformation; //节目说明
        public string fileType;         // 文件形式
        public bool bTvRecorded;        //TV录像。

		public ExDrpBitrateType bitrateType;
		public uint audioBitrate;
		public ExDrpMpegAudioStreamType audioCodec;
        public bool bHasClosedCaption;  //是否带隐藏字幕
        public bool bDvrms;
        public ExDrpMpegVideoCodec videoCodec;
        public ExDrpMpegSubType videoSubType;
        public ExDrpMpegSystemType videoSystemType;
        public bool bDecodeSuccess;
        public ExDrpAvcProfile avcProfile; 
        public ExDrpAvcLevel avcLevel;
        public UInt32 packetSize;
        public UInt32 pmtIDs;
        public UInt32 pcrIDs;
        public UInt32 videoIDs;
        public UInt32 audioIDs;
	}
}
