using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;

using Bravenia.Utility;

namespace Bravenia.Model
{
	public partial class MediaFileManager
	{
		private const int GpsInfoIFDPointer = 0x8825;

		/// <summary>
		/// Reads a picture or a movie into prop. isNewFile is false for a property read back from
		/// a project, which keeps its chapters, durations and times; a new file's movie gets its
		/// chapters from the AutoChapterType and AutoChapterInterval settings.
		/// MovieFileDurationLessOneSec and MovieChapterUpLimitReached come with prop filled.
		/// </summary>
		public SourceAddError GetMediaFileProperty( string path, MediaFileProperty prop, bool isNewFile )
		{
			SourceAddError error = CheckFile( path );

			if ( SourceAddError.Succeed != error )
			{
				return error;
			}

			prop.FileFullPath = path;

			if ( IsPicture( path ) )
			{
				return GetPictureProp( path, prop );
			}

			if ( !IsVideo( path ) )
			{
				return SourceAddError.IllegalFile;
			}

			error = GetVideoProp( path, prop );

			if ( SourceAddError.Succeed != error )
			{
				return error;
			}

			if ( prop.OriDuration < timeLimit )
			{
				return SourceAddError.MovieFileDurationLessOneSec;
			}

			return ( isNewFile ) ? CreateChapters( prop ) : SourceAddError.Succeed;
		}

		/// <summary>
		/// Reads files[start] to files[end - 1] (each a MediaFileProperty holding FileFullPath)
		/// into new properties and returns those read, short movies included. The files that fail
		/// are added to failed in one FilePropertyOperation for each FailedType: the properties of
		/// lost and inaccessible files, the paths of the others.
		/// </summary>
		public ArrayList GetMediaFileProperty( ArrayList files, ArrayList failed, int start, int end, bool isNewFile )
		{
			ArrayList result = new ArrayList();
			FilePropertyOperation lost = AddFailedOperation( failed, FailedType.FileLost );
			FilePropertyOperation cantAccess = AddFailedOperation( failed, FailedType.CantAccess );
			FilePropertyOperation unread = AddFailedOperation( failed, FailedType.FailedToGetProperty );

			for ( int i = start; i < end; i++ )
			{
				MediaFileProperty source = ( MediaFileProperty )files[ i ];
				MediaFileProperty prop = new MediaFileProperty();

				switch ( GetMediaFileProperty( source.FileFullPath, prop, isNewFile ) )
				{
					case SourceAddError.Succeed:
					case SourceAddError.MovieFileDurationLessOneSec:
					case SourceAddError.MovieChapterUpLimitReached:
						result.Add( prop );
						break;

					case SourceAddError.FileLost:
						lost.fileCollection.Add( source );
						break;

					case SourceAddError.CantAccess:
						cantAccess.fileCollection.Add( source );
						break;

					default:
						unread.fileCollection.Add( source.FileFullPath );
						break;
				}
			}

			return result;
		}

		/// <summary>
		/// The thumbnail of a picture, or of a movie's first frame, turned by degree and by the
		/// EXIF orientation and fitted into width x height (the list or detail size where 0).
		/// Frozen so that it can be handed over from a worker thread; null when unreadable.
		/// </summary>
		public BitmapSource GetImageThumbnail( string file, int degree, int width, int height, int orientation, bool isDetailModel )
		{
			BitmapSource thumbnail = GetCachedThumbnail( file );

			if ( null != thumbnail )
			{
				return thumbnail;
			}

			if ( 0 == width )
			{
				width = ( isDetailModel ) ? DetailWidth : Width;
			}

			if ( 0 == height )
			{
				height = ( isDetailModel ) ? DetailHeight : Height;
			}

			try
			{
				Stream stream;

				if ( IsVideo( file ) )
				{
					VideoInfo videoAssist = new VideoInfo();
					byte[] frame = videoAssist.InitMediaObject( file, true, true ) ? videoAssist.GetThumbnail() : null;

					if ( null == frame )
					{
						return null;
					}

					stream = new MemoryStream( frame );
				}
				else
				{
					stream = File.OpenRead( file );
				}

				// EXIF orientation 3, 6 and 8 ask for a turn of 180, 90 and 270 degrees.
				int angle = degree + ( ( 3 == orientation ) ? 180 : ( 6 == orientation ) ? 90 : ( 8 == orientation ) ? 270 : 0 );

				thumbnail = CreateThumbnail( stream, angle, width, height );

				AddCacheFileName( file, thumbnail );

				return thumbnail;
			}
			catch ( Exception )
			{
				return null;
			}
		}

		/// <summary>
		/// The thumbnail of the movie frame that shows the chapter (its ThumbnailFrameNum, counted
		/// at the NTSC or PAL rate), turned by prop.Direction and fitted into the list size; null
		/// when that frame can't be read. The thumbnail cache holds first frames, so it is not used.
		/// </summary>
		public BitmapSource GetChapterThumbnail( MediaFileProperty prop, Chapter chapter )
		{
			try
			{
				TimeSpan position = TimeSpan.FromMilliseconds( chapter.ThumbnailFrameNum * 1000.0 / GetFrameRate( prop ) );
				byte[] frame = VideoInfo.ReadFrame( prop.FileFullPath, position );

				return ( null == frame ) ? null : CreateThumbnail( new MemoryStream( frame ), prop.Direction, Width, Height );
			}
			catch ( Exception )
			{
				return null;
			}
		}

		/// <summary>
		/// Reads the picture from stream, turns it by angle degrees, fits it into width x height and
		/// freezes it so that it can be handed over from a worker thread.
		/// </summary>
		private static BitmapSource CreateThumbnail( Stream stream, int angle, int width, int height )
		{
			BitmapImage source = new BitmapImage();

			using ( stream )
			{
				source.BeginInit();
				source.CacheOption = BitmapCacheOption.OnLoad;
				source.StreamSource = stream;
				source.EndInit();
			}

			angle = ( ( angle % 360 ) + 360 ) % 360;

			bool isTurned = ( 90 == angle || 270 == angle );
			double scale = Math.Min( ( double )width / ( isTurned ? source.PixelHeight : source.PixelWidth ),
				( double )height / ( isTurned ? source.PixelWidth : source.PixelHeight ) );

			TransformGroup transform = new TransformGroup();
			transform.Children.Add( new RotateTransform( angle ) );
			transform.Children.Add( new ScaleTransform( scale, scale ) );

			BitmapSource thumbnail = new TransformedBitmap( source, transform );
			thumbnail.Freeze();

			return thumbnail;
		}

		/// <summary>
		/// Reads a movie made by the video editing into prop as one vms item, which its caller
		/// gives a single chapter up to OutPointFrame.
		/// </summary>
		public SourceAddError GetVmpFileProperty( string path, MediaFileProperty prop )
		{
			prop.FileName = Path.GetFileName( path );

			SourceAddError error = CheckFile( path );

			if ( SourceAddError.Succeed != error )
			{
				return error;
			}

			error = GetVideoProp( path, prop );

			if ( SourceAddError.Succeed == error )
			{
				prop.FType = MediaFileType.vms;
				prop.IsVMPContents = true;
				prop.ThumbnailFrameNum = DefaultStartFrameNum;
			}

			return error;
		}

		/// <summary>
		/// The type's name as Windows shows it: the description of the extension's class in the
		/// registry, else the extension.
		/// </summary>
		private string GetFileTypeName( string path )
		{
			string extension = Path.GetExtension( path );
			string typeName = null;

			using ( RegistryKey key = Registry.ClassesRoot.OpenSubKey( extension ) )
			{
				string className = ( null == key ) ? null : key.GetValue( "" ) as string;

				if ( !string.IsNullOrEmpty( className ) )
				{
					using ( RegistryKey classKey = Registry.ClassesRoot.OpenSubKey( className ) )
					{
						typeName = ( null == classKey ) ? null : classKey.GetValue( "" ) as string;
					}
				}
			}

			return string.IsNullOrEmpty( typeName ) ? extension.TrimStart( '.' ).ToUpper() : typeName;
		}

		/// <summary>
		/// Reads the GPS latitude, longitude (negative south and west) and map datum from the
		/// EXIF block of a JPEG or TIFF file; prop is left as it is when it has none.
		/// </summary>
		private void GetGPSInfo( MediaFileProperty prop )
		{
			byte[] data = File.ReadAllBytes( prop.FileFullPath );
			int tiff = FindTiffHeader( data );

			if ( tiff < 0 )
			{
				return;
			}

			this.m_isMotorolaOrder = !IntelTag.Equals( Encoding.ASCII.GetString( data, tiff, 2 ) );

			int gpsIFD = FindIFDEntry( data, tiff + Get32UInt( data, tiff + 4 ), GpsInfoIFDPointer );

			if ( gpsIFD < 0 )
			{
				return;
			}

			gpsIFD = tiff + Get32UInt( data, gpsIFD + 8 );

			int latitude = FindIFDEntry( data, gpsIFD, ( int )GPSInfo.GPSLatitude );
			int longitude = FindIFDEntry( data, gpsIFD, ( int )GPSInfo.GPSLongitude );

			if ( latitude < 0 || longitude < 0 )
			{
				return;
			}

			prop.Latitude = GetDegree( data, tiff, latitude, FindIFDEntry( data, gpsIFD, ( int )GPSInfo.GPSLatitudeRef ), "S" );
			prop.Longitude = GetDegree( data, tiff, longitude, FindIFDEntry( data, gpsIFD, ( int )GPSInfo.GPSLongitudeRef ), "W" );

			int datum = FindIFDEntry( data, gpsIFD, ( int )GPSInfo.GPSMapDatum );
			prop.MapDatum = ( datum < 0 ) ? GpsMapDatum : GetIFDText( data, tiff, datum );
		}

		protected virtual void Dispose( bool disposing )
		{
			if ( disposing )
			{
				EmptyCache();
			}

			unsafe
			{
				if ( null != this.m_mediaCacheServer )
				{
					UnInit();
					nextgen.operatordelete( ( void* )this.m_mediaCacheServer );
					this.m_mediaCacheServer = null;
				}
			}
		}

		/// <summary>
		/// FileLost when the file is not there, CantAccess when it can't be opened for reading.
		/// </summary>
		private SourceAddError CheckFile( string path )
		{
			if ( !File.Exists( path ) )
			{
				return SourceAddError.FileLost;
			}

			try
			{
				using ( File.OpenRead( path ) )
				{
				}
			}
			catch ( Exception )
			{
				return SourceAddError.CantAccess;
			}

			return SourceAddError.Succeed;
		}

		/// <summary>
		/// Fills what a movie carries in itself. Duration and OutPointFrame (at the NTSC or PAL
		/// frame rate) are set only while OriDuration is 0, so a project's cut lengths are kept.
		/// </summary>
		private SourceAddError GetVideoProp( string fileName, MediaFileProperty prop )
		{
			VideoInfo videoAssist = new VideoInfo();

			if ( !videoAssist.InitMediaObject( fileName, true, false ) )
			{
				return SourceAddError.DestroyedFile;
			}

			try
			{
				prop.FileName = Path.GetFileName( fileName );
				prop.FileFullPath = fileName;
				prop.State = FileState.original;
				prop.Type = FileType.movie;
				prop.Width = videoAssist.GetWidth();
				prop.Height = videoAssist.GetHeight();
				prop.Size = string.Format( "{0}x{1}", prop.Width, prop.Height );

				// As for pictures: the capture time, else the change time, only where still empty.
				string takenTime = videoAssist.GetTakenTime();

				if ( takenTime.Equals( "" ) )
				{
					takenTime = videoAssist.GetUpdateTime();
				}

				if ( string.IsNullOrEmpty( prop.TakenTime ) )
				{
					prop.TakenTime = takenTime;
				}

				if ( string.IsNullOrEmpty( prop.OldTakenTime ) )
				{
					prop.OldTakenTime = takenTime;
				}

				prop.UpdateTime = videoAssist.GetUpdateTime();
				prop.Manufacturer = videoAssist.GetManufacturer();
				prop.Model = videoAssist.GetModel();

				prop.VideoCodec = GetVedioCodec( videoAssist.GetVideoCodec() );
				prop.AudioCodec = GetAudioCodec( videoAssist.GetAudioCodec() );
				prop.VideoFormat = GetVideoFormats( videoAssist.GetVideoFormat() );
				prop.SubType = GetMpegSubType( fileName );
				prop.FType = GetFileType( videoAssist.GetFileFormat(), prop.SubType, prop.VideoCodec, prop.AudioCodec );
				prop.Framerate = videoAssist.GetFrameRate();
				prop.FramerateBase = videoAssist.GetFrameRateBase();

				if ( 0 == prop.OriDuration )
				{
					prop.Duration = videoAssist.GetDuration();
					prop.OutPointFrame = ConvertMsecToFrame( prop.OriDuration, GetFrameRate( prop ) );
				}

				prop.TypeName = GetFileTypeName( string.IsNullOrEmpty( prop.PreConvertedPath ) ? prop.FileFullPath : prop.PreConvertedPath );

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

		/// <summary>
		/// Splits the movie into chapters of AutoChapterInterval minutes when AutoChapterType is
		/// not 0, else makes one chapter. Past MaxChapterNumber the last chapter takes the rest
		/// and MovieChapterUpLimitReached is returned.
		/// </summary>
		private SourceAddError CreateChapters( MediaFileProperty prop )
		{
			SourceAddError result = SourceAddError.Succeed;
			long length = prop.OriDuration;
			long step = length;

			string type = this.m_registryEditor.ReadValue( PelvovanProject.Share, BraveniaModule.Common, USECUT );
			string interval = this.m_registryEditor.ReadValue( PelvovanProject.Share, BraveniaModule.Common, CHAPTERTIME );

			if ( !string.IsNullOrEmpty( type ) && 0 != int.Parse( type ) && !string.IsNullOrEmpty( interval ) && 0 < int.Parse( interval ) )
			{
				step = int.Parse( interval ) * 60000L;
			}

			long count = ( length + step - 1 ) / step;

			if ( count > MaxChapterNumber )
			{
				count = MaxChapterNumber;
				result = SourceAddError.MovieChapterUpLimitReached;
			}

			float frameRate = GetFrameRate( prop );
			Collection<Chapter> chapters = new Collection<Chapter>();

			for ( long i = 0; i < count; i++ )
			{
				Chapter chap = new Chapter();

				chap.StartSec = i * step;
				chap.EndSec = ( i == count - 1 ) ? length : ( i + 1 ) * step;
				chap.StartPosition = ConvertMsecToFrame( chap.StartSec, frameRate );
				chap.EndPosition = ConvertMsecToFrame( chap.EndSec, frameRate );
				chap.CutState = true;
				chap.Name = prop.FileName;

				SetThumbnailFrameNum( prop, chap, this.m_isUsePointFrame );
				chapters.Add( chap );
			}

			prop.AddChapter( chapters );
			// The chapters made here are counted; UpdateVideoCutInfo reads PreCutCount 0 as one.
			prop.PreCutCount = prop.CutCount;

			return result;
		}

		private float GetFrameRate( MediaFileProperty prop )
		{
			return ( VideoFormats.VideoFormatPAL == prop.VideoFormat ) ? PALFrameRate : NTSCFrameRate;
		}

		/// <summary>
		/// The MPEG sub type the extension tells: MicroMV, HDV (m2t) or AVCHD (m2ts, mts).
		/// </summary>
		private MpegSubType GetMpegSubType( string fileName )
		{
			string suffix = Path.GetExtension( fileName ).TrimStart( '.' ).ToLower();

			if ( MMV == suffix )
			{
				return MpegSubType.MpegSubtypeMmv;
			}

			if ( M2T == suffix )
			{
				return MpegSubType.MpegSubtypeHd2;
			}

			return ( M2TS == suffix || MTS == suffix ) ? MpegSubType.MpegSubtypeM2ts : MpegSubType.MpegSubtypeOther;
		}

		private static FilePropertyOperation AddFailedOperation( ArrayList failed, FailedType type )
		{
			FilePropertyOperation operation = new FilePropertyOperation();
			operation.type = type;
			operation.fileCollection = new ArrayList();
			failed.Add( operation );

			return operation;
		}

		/// <summary>
		/// Where the TIFF header starts: 0 for a TIFF file, after "Exif\0\0" in a JPEG's APP1
		/// segment; -1 when there is none.
		/// </summary>
		private static int FindTiffHeader( byte[] data )
		{
			string start = Encoding.ASCII.GetString( data, 0, Math.Min( 2, data.Length ) );

			if ( IntelTag == start || "MM" == start )
			{
				return 0;
			}

			int position = 2;

			while ( position + 10 <= data.Length && 0xFF == data[ position ] )
			{
				if ( 0xE1 == data[ position + 1 ] && "Exif\0\0" == Encoding.ASCII.GetString( data, position + 4, 6 ) )
				{
					return position + 10;
				}

				position += 2 + ( ( data[ position + 2 ] << 8 ) | data[ position + 3 ] );
			}

			return -1;
		}

		/// <summary>
		/// The position of the entry with the tag in the IFD at ifd; -1 when there is none.
		/// </summary>
		private int FindIFDEntry( byte[] data, int ifd, int tag )
		{
			int count = Get16UInt( data, ifd );

			for ( int i = 0; i < count; i++ )
			{
				int entry = ifd + 2 + ( i * 12 );

				if ( Get16UInt( data, entry ) == tag )
				{
					return entry;
				}
			}

			return -1;
		}

		/// <summary>
		/// Degrees, minutes and seconds (three rationals) as degrees, negative when the reference
		/// entry holds negativeRef.
		/// </summary>
		private double GetDegree( byte[] data, int tiff, int entry, int refEntry, string negativeRef )
		{
			int value = tiff + Get32UInt( data, entry + 8 );
			double degree = 0;

			for ( int i = 0; i < 3; i++ )
			{
				uint denominator = ( uint )Get32UInt( data, value + ( i * 8 ) + 4 );

				if ( 0 != denominator )
				{
					degree += ( ( uint )Get32UInt( data, value + ( i * 8 ) ) / ( double )denominator ) / Math.Pow( 60, i );
				}
			}

			return ( refEntry >= 0 && negativeRef == GetIFDText( data, tiff, refEntry ) ) ? -degree : degree;
		}

		/// <summary>
		/// An ASCII entry's text; four bytes or less are held in the entry itself.
		/// </summary>
		private string GetIFDText( byte[] data, int tiff, int entry )
		{
			int count = Get32UInt( data, entry + 4 );
			int value = ( count <= 4 ) ? entry + 8 : tiff + Get32UInt( data, entry + 8 );

			return Encoding.ASCII.GetString( data, value, count ).TrimEnd( '\0', ' ' );
		}

		private int Get16UInt( byte[] value, int startIndex )
		{
			return ( this.m_isMotorolaOrder ) ? ( ( value[ startIndex ] << 8 ) | value[ startIndex + 1 ] ) : ( ( value[ startIndex + 1 ] << 8 ) | value[ startIndex ] );
		}
	}
}
