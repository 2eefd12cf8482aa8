/*
 * Classifies media files by extension and reads picture properties, and keeps a bounded
 * most-recently-used thumbnail cache, all on one shared instance obtained through GetInstance. The
 * private constructor fills the picture and video extension tables that IsPicture, IsVideo and
 * IsLeaglefile consult. It also creates the registry reader, builds and initialises the native
 * cache server that UnInit later releases, and reads the thumbnail start-frame setting. Picture
 * properties come from ImageEditor; when it can't open a file whose name ends in a RAW_1 to RAW_4
 * extension, VideoInfo reads the same properties instead. Integer codes from VideoInfo are
 * translated into codec, broadcast-system and file-type enums.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security;
using System.Resources;
using System.Windows;
using System.Windows.Media.Imaging;

using Bravenia.Utility;

namespace Bravenia.Model
{
	public partial class MediaFileManager : IDisposable
	{
		#region	file extensions
		private const string BMP = "bmp";
		/// <summary>
		/// JPEG
		/// </summary>
		private const string JPG = "jpg";
		private const string JPEG = "jpeg";

		/// <summary>
		/// PNG
		/// </summary>
		private const string PNG = "png";

		/// <summary>
		/// TIFF
		/// </summary>
		private const string TIF = "tif";
		private const string TIFF = "tiff";

		/// <summary>
		/// GIF
		/// </summary>
		private const string GIF = "gif";
		/// <summary>
		/// Extensions tested by IsRawFileByExtention; a file with one of these that ImageEditor
		/// cannot open is read through GetRawFileProperty.
		/// </summary>
		private const string RAW_1 = "srf";
		private const string RAW_2 = "sr2";
		private const string RAW_3 = "arw";
		private const string RAW_4 = "mpo";
		#endregion

		#region	video extensions
		/// <summary>
		/// AVCHD/HDV
		/// </summary>
		private const string MTS = "mts";

		/// <summary>
		/// MPEG2PS
		/// </summary>
		private const string MPG = "mpg";
		private const string MPEG = "mpeg";

		/// <summary>
		/// Windows Movie maker
		/// </summary>
		private const string MMV = "mmv";

		/// <summary>
		/// M2T file
		/// </summary>
		private const string M2T = "m2t";

		/// <summary>
		/// M2TS file
		/// </summary>
		private const string M2TS = "m2ts";

		/// <summary>
		/// MP4
		/// </summary>
		private const string MP4 = "mp4";
		private const string AVI = "avi";

		/// <summary>
		/// WMV
		/// </summary>
		private const string WMV = "wmv";

		/// <summary>
		/// dvr-ms file
		/// </summary>
		private const string DVRMS = "dvr-ms";
		#endregion

		private const int Width = 112;
		private const int Height = 98;

		private const int DetailWidth = 30;
		private const int DetailHeight = 16;

		private const string USECUT = "AutoChapterType";	// ChapterEditmode
		private const string CHAPTERTIME = "AutoChapterInterval";	// chapter length
		private const string THUMBNAILSETTINGDISPLAY = "ThumbnailSettingDisplay";	// use point frame
		private const long timeLimit = 1000;	// 1 second

		/// <summary>
		/// rate of NTSC
		/// </summary>
		private const float NTSCFrameRate = 29.97F;

		private const float PALFrameRate = 25.0F;

		/// <summary>
		/// the size of cache
		/// </summary>
		private const int CacheSize = 300;

		/// <summary>
		/// i want to use this to avoid critical error
		/// </summary>
		private const int frameLimit = 31;
		/// <summary>
		/// Starts at ResourceEditor.OneMovieChapterLimit and is overwritten by SetMaxChapterNumber
		/// without any range check.
		/// </summary>
		private int MaxChapterNumber = ResourceEditor.OneMovieChapterLimit;	// 1byte
		/// <summary>
		/// GetPictureProp calls GetGPSInfo only for Exif images whose prop.Latitude is already
		/// above this value.
		/// </summary>
		private const int CriticalValue = 200;

		/// <summary>
		/// Frame used for an unedited chapter's thumbnail when point-frame thumbnails are turned
		/// off in SetThumbnailFrameNum.
		/// </summary>
		private const int DefaultStartFrameNum = 0;

		// exif
		private const string IntelTag = "II";
		private const string GpsMapDatum = "WGS-84";
		
		/// <summary>
		/// Created on the first GetInstance call and reused after that.
		/// </summary>
		private static MediaFileManager m_instance = null;

		/// <summary>
		/// Each key and value is the same lowercase extension without a dot; only the keys are
		/// looked up.
		/// </summary>
		private Hashtable m_picSuffix;
		private Hashtable m_videoSuffix;

		/// <summary>
		/// Maps file name to BitmapSource; m_cacheFileName holds the same names, most recently used
		/// at index 0, and the two must be changed together.
		/// </summary>
		private Hashtable m_thumbnailCache;
		private ArrayList m_cacheFileName;
		private bool m_isUsePointFrame;

		// Test
		private RegistryEditor m_registryEditor;

		// project extractor test
		unsafe private MediaCacheServerWrapper* m_mediaCacheServer = null;

		/// <summary>
		/// When true, Get32UInt treats the first byte as most significant (big-endian); when false,
		/// the first byte is least significant.
		/// </summary>
		private bool m_isMotorolaOrder = true;

		unsafe private MediaFileManager()
		{
			m_picSuffix = new Hashtable( 7 );
			this.m_picSuffix.Add( BMP, BMP );
			this.m_picSuffix.Add( JPG, JPG );
			this.m_picSuffix.Add( JPEG, JPEG );
			this.m_picSuffix.Add( PNG, PNG );
			this.m_picSuffix.Add( TIF, TIF );
			this.m_picSuffix.Add( TIFF, TIFF );
			this.m_picSuffix.Add( RAW_1, RAW_1 );
			this.m_picSuffix.Add( RAW_2, RAW_2 );
			this.m_picSuffix.Add( RAW_3, RAW_3 );
			this.m_picSuffix.Add( RAW_4, RAW_4 );

			this.m_videoSuffix = new Hashtable( 9 );
			this.m_videoSuffix.Add( MPG, MPG );
			this.m_videoSuffix.Add( MPEG, MPEG );
			this.m_videoSuffix.Add( MMV, MMV );
			this.m_videoSuffix.Add( M2T, M2T );
			this.m_videoSuffix.Add( M2TS, M2TS );
			this.m_videoSuffix.Add( MP4, MP4 );
			this.m_videoSuffix.Add( AVI, AVI );
			this.m_videoSuffix.Add( WMV, WMV );

			this.m_videoSuffix.Add( MTS, MTS );

			this.m_thumbnailCache = new Hashtable();
			this.m_cacheFileName = new ArrayList();

			// test
			this.m_registryEditor = new RegistryEditor();

			// project extractor test
			MediaCacheServerWrapper* server = ( MediaCacheServerWrapper* )nextgen.operatornew( 92u );
			// Raw memory is allocated first and the wrapper is constructed in it; if construction
			// throws, the block is freed and the exception rethrown so the allocation is not lost.
			MediaCacheServerWrapper* constructed;
			try
			{
				constructed = ( null != server ) ? MediaCacheServerWrapper.Construct( server ) : null;
			}
			catch
			{
				nextgen.operatordelete( ( void* )server );
				throw;
			}

			this.m_mediaCacheServer = constructed;
			// Init runs once, right after construction; UnInit is the matching call for the same
			// pointer.
			MediaCacheServerWrapper.Init( this.m_mediaCacheServer );

			// test
			this.m_isUsePointFrame = GetStartFrameSettingFlag();
		}

		/// <summary>
		/// Lazily builds the single instance, so the native server setup and registry read in the
		/// constructor happen only on the first call.
		/// </summary>
		public static MediaFileManager GetInstance()
		{
			if ( null == m_instance )
			{
				m_instance = new MediaFileManager();
			}

			return m_instance;
		}

		public bool IsPicture( string picName )
		{
			string suffix;
			// The text after the last dot is taken as the suffix, e.g. "Clip.M2TS" gives "m2ts", a
			// video; a name without a dot is matched as a whole, and a null name throws from
			// Split.
			string[] parts = picName.Split(new char[] { '.' });
			suffix = parts[parts.Length - 1];
			suffix = suffix.ToLower();
			// Lowercasing makes the match case-insensitive, since every key is stored in lower
			// case.
			return this.m_picSuffix.ContainsKey( suffix ) ? true : false;
		}

		public bool IsVideo( string picName )
		{
			string suffix;
			string[] parts = picName.Split(new char[] { '.' });
			suffix = parts[parts.Length - 1];
			suffix = suffix.ToLower();
			return this.m_videoSuffix.ContainsKey( suffix ) ? true : false;
		}

		/// <summary>
		/// Releases the native cache server set up in the constructor and returns its result.
		/// </summary>
		unsafe public bool UnInit()
		{
			return MediaCacheServerWrapper.UnInit( this.m_mediaCacheServer );
		}

		/// <summary>
		/// Fills prop from ImageEditor and returns Succeed, CantAccess or DestroyedFile; fields set
		/// before a failure stay set on prop.
		/// </summary>
		private SourceAddError GetPictureProp( string fileName, MediaFileProperty prop )
		{
			using ( ImageEditor assist = new ImageEditor() )
			{
				if ( !assist.OpenFile( fileName ) )
				{
					// Only names ending in a RAW_1 to RAW_4 extension get a second attempt through
					// VideoInfo; any other unopenable file is treated as damaged.
					if ( ! IsRawFileByExtention( fileName ) )
					{
						return SourceAddError.DestroyedFile;
					}
					return GetRawFileProperty( fileName, prop );
				}

				int width = 0, height = 0;
				// With no backslash, LastIndexOf gives -1 and the whole string is kept;
				// "C:\\a\\b.jpg" gives "b.jpg".
				int position = fileName.LastIndexOf("\\");
				int length = fileName.Length;

				string name = fileName.Substring(position + 1, length - position - 1);

				prop.FileName = name;
				prop.State = FileState.original;
				prop.Type = FileType.picture;
				prop.Orientation = assist.GetOrientation();

				try
				{
					if (assist.IsExif() && prop.Latitude > CriticalValue)
					{
						GetGPSInfo( prop );
					}

					// A failure to read the dimensions is reported as a damaged file even though
					// the file opened.
					if ( !assist.GetDimension( ref width, ref height ) )
					{
						return SourceAddError.DestroyedFile;
					}
					prop.Width = width;
					prop.Height = height;
					prop.Size = string.Format( "{0}x{1}", width, height );
					// An existing TakenTime is kept; otherwise the capture time is used, falling
					// back to the change time when the capture time is an empty string.
					if ( string.IsNullOrEmpty( prop.TakenTime ) )
					{
						string captureTime = assist.GetDateTime();	// 2007-01-01 18:09:05
						string tempTakenTime;
						if ( captureTime.Equals( "" ) )
						{
							tempTakenTime = assist.GetDateTimeChanged();	// 2007-01-01 18:09:05
						}
						else
						{
							tempTakenTime = captureTime;
						}
						prop.TakenTime = tempTakenTime;
					}

					// OldTakenTime follows the same rule on its own, so it is filled even when
					// TakenTime was already set.
					if ( string.IsNullOrEmpty( prop.OldTakenTime ) )
					{
						string captureTime = assist.GetDateTime();	// 2007-01-01 18:09:05
						string tempTakenTime;
						if ( captureTime.Equals( "" ) )
						{
							tempTakenTime = assist.GetDateTimeChanged();	// 2007-01-01 18:09:05
						}
						else
						{
							tempTakenTime = captureTime;
						}

						prop.OldTakenTime = tempTakenTime;
					}

					prop.UpdateTime = assist.GetDateTimeChanged();
					prop.Manufacturer = assist.GetMakerName();
					prop.Model = assist.GetModelName();
					prop.FType = MediaFileType.Picture;
					string typeName;

					// When a PreConvertedPath is set, the type name comes from it rather than from
					// FileFullPath.
					if ( string.IsNullOrEmpty( prop.PreConvertedPath ) )
					{
						typeName = GetFileTypeName( prop.FileFullPath );
					}
					else
					{
						typeName = GetFileTypeName( prop.PreConvertedPath );
					}

					prop.TypeName = typeName;
					return SourceAddError.Succeed;
				}
				catch ( UnauthorizedAccessException )
				{
					// Access denial inside this block maps to CantAccess, and any other exception
					// maps to DestroyedFile.
					return SourceAddError.CantAccess;
				}
				catch ( Exception )
				{
					return SourceAddError.DestroyedFile;
				}
			}
		}

		/// <summary>
		/// check whether the input extention is leagle
		/// </summary>
		public bool IsLeaglefile( string fileName )
		{
			// A file is legal if it is either a picture or a video.
			bool isVideo = IsVideo( fileName );

			return ( ( IsPicture( fileName ) || ( isVideo ) ) ? true : false );
		}

		/// <summary>
		/// Maps a VideoInfo codec code to VideoCodecEnum; any code not listed gives UnKnown.
		/// </summary>
		private VideoCodecEnum GetVedioCodec( int codec )
		{
			VideoCodecEnum retCodec;

			switch ( codec )
			{
				case VideoInfo.VideoAvc:

					retCodec = VideoCodecEnum.VideoAvc;
					break;

				case VideoInfo.VideoMpeg1:

					retCodec = VideoCodecEnum.VideoMpeg1v;
					break;

				case VideoInfo.VideoMpeg2:

					retCodec = VideoCodecEnum.VideoMpeg2v;
					break;

				case VideoInfo.VideoMpeg4:

					retCodec = VideoCodecEnum.VideoMpeg4v;
					break;

				case VideoInfo.VideoWmv:

					retCodec = VideoCodecEnum.VideoWmv;
					break;

				case VideoInfo.VideoDv:

					retCodec = VideoCodecEnum.VideoDv;
					break;

				case -65534:
				case 65538:
				case 262146:
				case 524290:
				case 1048578:

					retCodec = VideoCodecEnum.VideoSBS;
					break;

				case 131074:

					retCodec = VideoCodecEnum.VideoMVC;
					break;

				default:

					retCodec = VideoCodecEnum.UnKnown;
					break;
			}

			return retCodec;
		}

		private AudioCodecEnum GetAudioCodec( int codec )
		{
			AudioCodecEnum retCodec;

			switch ( codec )
			{
				case VideoInfo.AudioPcm:

					retCodec = AudioCodecEnum.AudioPcm;
					break;

				case VideoInfo.AudioAac:

					retCodec = AudioCodecEnum.AudioMp4Aac;
					break;

				case VideoInfo.AudioMpeg:

					retCodec = AudioCodecEnum.AudioMpegL12;
					break;

				case VideoInfo.AudioAc3:

					retCodec = AudioCodecEnum.AudioAc3;
					break;

				case VideoInfo.AudioWma:
				// The code 273 is treated the same as VideoInfo.AudioWma.
				case 273:

					retCodec = AudioCodecEnum.AudioWma;
					break;

				default:

					retCodec = AudioCodecEnum.UnKnown;
					break;
			}

			return retCodec;
		}

		/// <summary>
		/// Maps a VideoInfo broadcast-system code to VideoFormats; any other value gives
		/// VideoFormatUNKNOWN.
		/// </summary>
		private VideoFormats GetVideoFormats( int formats )
		{
			VideoFormats retFormat;

			switch ( formats )
			{
				case VideoInfo.SystemNtsc:
					retFormat = VideoFormats.VideoFormatNTSC;
					break;

				case VideoInfo.SystemPal:
					retFormat = VideoFormats.VideoFormatPAL;
					break;

				case VideoInfo.SystemFrameBase:
					retFormat = VideoFormats.VideoFormatFrameBase;
					break;

				default:

					retFormat = VideoFormats.VideoFormatUNKNOWN;
					break;
			}

			return retFormat;
		}

		/// <summary>
		/// Chooses the file type from the container code first, then refines it by MPEG subtype and
		/// video codec.
		/// </summary>
		private MediaFileType GetFileType( int type, MpegSubType subType, VideoCodecEnum vcodec, AudioCodecEnum acodec )
		{
			MediaFileType rType = MediaFileType.Unknown;
			switch ( type )
			{
				case VideoInfo.FormatMpeg1System:
					// An MPEG-1 system stream that carries MPEG-2 video is classed as Mpeg2.
					if ( VideoCodecEnum.VideoMpeg2v == vcodec )	// VCD 1080i
					{
						rType = MediaFileType.Mpeg2;
					}
					else
					{
						rType = MediaFileType.Mpeg1;
					}
					break;

				case VideoInfo.FormatMpeg2Ps:
					// An MPEG-2 program stream without MPEG-2 video stays Unknown.
					if ( VideoCodecEnum.VideoMpeg2v == vcodec )
					{
						rType = MediaFileType.Mpeg2;
					}
					break;

				case VideoInfo.FormatMpeg2Ts:
					// Subtype and codec must both match; e.g. subtype M2ts with MPEG-2 video is
					// not Avchd1080i and falls through to Mpeg2TS.
					if ( MpegSubType.MpegSubtypeMmv == subType
						&& VideoCodecEnum.VideoMpeg2v == vcodec )
					{
						rType = MediaFileType.MicroMv;
					}
					else if ( MpegSubType.MpegSubtypeHd2 == subType
						&& VideoCodecEnum.VideoMpeg2v == vcodec )
					{
						rType = MediaFileType.Hdv1080i;
					}
					else if ( MpegSubType.MpegSubtypeM2ts == subType
						&& VideoCodecEnum.VideoAvc == vcodec )
					{
						rType = MediaFileType.Avchd1080i;
					}
					else
					{
						rType = MediaFileType.Mpeg2TS;
					}

					break;

				case VideoInfo.FormatMp4:
					// MP4 with AVC video becomes Avchd720p; any other codec in MP4 is classed as
					// Avi.
					rType = ( VideoCodecEnum.VideoAvc != vcodec ) ? MediaFileType.Avi : MediaFileType.Avchd720p;
					break;

				case VideoInfo.FormatAvi:
					if ( VideoCodecEnum.VideoDv == vcodec )
					{
						rType = MediaFileType.DvCodecAvi;
					}
					else
					{
						rType = MediaFileType.Avi;
					}
					break;

				case VideoInfo.FormatAsf:
					rType = MediaFileType.Wmv;
					break;

				default:
					rType = MediaFileType.Unknown;
					break;
			}
			return rType;
		}

		/// <summary>
		/// On a hit, the name moves to the front of the recency list; a miss returns null and
		/// leaves the order as it is.
		/// </summary>
		private BitmapSource GetCachedThumbnail( string fileName )
		{
			BitmapSource thumbnail = null;
			if ( m_thumbnailCache.ContainsKey( fileName ) )
			{
				thumbnail = ( BitmapSource )m_thumbnailCache[ fileName ];

				// re-arrange the cache
				m_cacheFileName.Remove( fileName );
				m_cacheFileName.Insert( 0, fileName );
			}

			return thumbnail;
		}

		/// <summary>
		/// A name already cached is rejected with false and its position is not refreshed; a new
		/// name goes to the front.
		/// </summary>
		private bool AddCacheFileName( string fileName, BitmapSource thumbnail )
	    {
			if ( m_thumbnailCache.ContainsKey( fileName ) )
			{
				return false;
			}

			m_thumbnailCache.Add( fileName, thumbnail );
			m_cacheFileName.Insert( 0, fileName );

			int count = m_cacheFileName.Count;

			// Each add evicts at most one entry, the least recently used at the end, so the 301st
			// distinct name pushes the oldest out and the count stays at CacheSize.
			if ( m_cacheFileName.Count > CacheSize )
			{
				int last = count - 1;
				m_thumbnailCache.Remove( ( string )this.m_cacheFileName[last] );
				m_cacheFileName.RemoveAt( last );
			}

			return true;
		}

		/// <summary>
		/// For bytes 12 34 56 78 at startIndex, big-endian order gives 0x12345678 and the other
		/// order gives 0x78563412; the result is an int, so a top byte of 0x80 or more gives a
		/// negative value.
		/// </summary>
		private int Get32UInt( byte[] value, int startIndex )
		{
			return ( this.m_isMotorolaOrder ) ? ( ( ( ( ( value[( startIndex + 1 )] | ( value[( startIndex )] << 8 ) ) << 8 ) | value[( startIndex + 2 )] ) << 8 ) | value[( startIndex + 3 )] ) : ( ( ( ( ( ( value[( startIndex + 3 )] << 8 ) | value[( startIndex + 2 )] ) << 8 ) | value[( startIndex + 1 )] ) << 8 ) | value[( startIndex )] );
		}

		/// <summary>
		/// Clears the map and the recency list together so they stay in step; always returns true.
		/// </summary>
		public bool EmptyCache()
		{
			this.m_thumbnailCache.Clear();
			this.m_cacheFileName.Clear();

			return true;
		}

		/// <summary>
		/// Returns false for a null argument or an edited chapter, and true otherwise, even when
		/// the frame lies outside the chapter and nothing is changed.
		/// </summary>
		public bool SetThumbnailFrameNum( MediaFileProperty prop, Chapter chap, bool isUsePointThumbnail )
		{
			if ( ( null != prop ) && ( null != chap ) )
			{
				if ( chap.IsEdited )
				{
					return false;
				}

				// With a chapter spanning 100 to 200 and prop frame 150, the chapter gets 150 when
				// point thumbnails are on, otherwise DefaultStartFrameNum.
				if ( ( prop.ThumbnailFrameNum >= chap.StartPosition ) && ( prop.ThumbnailFrameNum <= chap.EndPosition ) )
				{
					if ( isUsePointThumbnail )
					{
						chap.ThumbnailFrameNum = prop.ThumbnailFrameNum;
					}
					else
					{
						chap.ThumbnailFrameNum = DefaultStartFrameNum;
					}
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// Divides msec by the frame length in milliseconds and rounds: 1000 ms at 29.97 gives
		/// 29.97 + 0.5 = 30.47, truncated to 30; a framerate of 0 gives 0.
		/// </summary>
		public uint ConvertMsecToFrame( long msec, float framerate )
		{
			if ( 0 != framerate )
			{
				// rounding
				return ( uint )( ( float )( ( float )( msec ) / ( ( 1000.0d ) / framerate ) ) + 0.5 );
			}

			return 0;
		}

		/// <summary>
		/// check and get the Setting Display
		/// </summary>
		public bool GetStartFrameSettingFlag()
		{
			bool isUsePointFrame = true;

			// get the value from registry
			string str = this.m_registryEditor.ReadValue( PelvovanProject.Share, BraveniaModule.Common, THUMBNAILSETTINGDISPLAY );

			if ( !string.IsNullOrEmpty( str ) )
			{
				isUsePointFrame = ( int.Parse( str ) != 0 ) ? true : false;
			}

			// Also stores the result in the field, so the constructor's later assignment repeats
			// this one.
			this.m_isUsePointFrame = isUsePointFrame;

			return isUsePointFrame;
		}

		/// <summary>
		/// set the max chapter number
		/// </summary>
		public bool SetMaxChapterNumber( int iMaxNum )
		{
			this.MaxChapterNumber = iMaxNum;

			return true;
		}

		private bool IsRawFileByExtention( string fileName )
		{
			string lowerName;
			bool result = false;
			lowerName = fileName.ToLower();
			// The match checks trailing text without a dot, so a name such as "photoarw" also
			// counts.
			if ( lowerName.EndsWith( RAW_1 ) 
				|| lowerName.EndsWith( RAW_2 )
				|| lowerName.EndsWith( RAW_3 )
				|| lowerName.EndsWith( RAW_4 ) )
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Reads picture properties through VideoInfo instead of ImageEditor; unlike
		/// GetPictureProp, it sets FileFullPath itself and takes the type name from that path,
		/// ignoring PreConvertedPath.
		/// </summary>
		private SourceAddError GetRawFileProperty( string fileName, MediaFileProperty prop )
		{
			VideoInfo videoAssist = new VideoInfo();

			bool initResult = videoAssist.InitMediaObject( fileName, false, false );

			if ( !initResult )
			{
				return SourceAddError.DestroyedFile;
			}

			int position = fileName.LastIndexOf( "\\" );
			int length = fileName.Length;

			string name = fileName.Substring( position + 1, length - position - 1 );

			prop.FileName = name;
			prop.FileFullPath = fileName;
			prop.State = FileState.original;
			prop.Type = FileType.picture;

			prop.Orientation = ( int )videoAssist.GetOrientation();

			try
			{
				prop.Width = videoAssist.GetWidth();
				prop.Height = videoAssist.GetHeight();
				prop.Size = string.Format( "{0}x{1}", prop.Width, prop.Height );
				if ( string.IsNullOrEmpty( prop.TakenTime ) )
				{
					string captureTime = videoAssist.GetTakenTime();	// 2007-01-01 18:09:05
					string tempTakenTime;
					if ( captureTime.Equals( "" ) )
					{
						tempTakenTime = videoAssist.GetUpdateTime();	// 2007-01-01 18:09:05
					}
					else
					{
						tempTakenTime = captureTime;
					}

					prop.TakenTime = tempTakenTime;
				}
				if ( string.IsNullOrEmpty( prop.OldTakenTime ) )
				{
					string captureTime = videoAssist.GetTakenTime();	// 2007-01-01 18:09:05
					string tempTakenTime;
					if ( captureTime.Equals( "" ) )
					{
						tempTakenTime = videoAssist.GetUpdateTime();	// 2007-01-01 18:09:05
					}
					else
					{
						tempTakenTime = captureTime;
					}
					prop.OldTakenTime = tempTakenTime;
				}
				prop.UpdateTime = videoAssist.GetUpdateTime();

				prop.Manufacturer = videoAssist.GetManufacturer();
				prop.Model = videoAssist.GetModel();

				prop.FType = MediaFileType.Picture;

				prop.TypeName = GetFileTypeName( prop.FileFullPath );
				return SourceAddError.Succeed;
			}
			catch ( UnauthorizedAccessException )
			{
				return SourceAddError.CantAccess;
			}
			catch ( Exception )
			{
				return SourceAddError.DestroyedFile;
			}
		}
		#region	IDisposable
		/// <summary>
		/// Calls the disposing overload with true, then tells the runtime not to run the finalizer
		/// for this object.
		/// </summary>
		public void Dispose()
		{
			Dispose( true );

			GC.SuppressFinalize( this );
		}
		#endregion
	}
}
