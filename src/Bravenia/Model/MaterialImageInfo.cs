namespace Bravenia.Model
{
	/// <summary>
	/// 素材图像资料
	/// </summary>
	public struct MaterialImageInfo
	{
		/// <summary>
		/// Dates are kept as strings, so their format is whatever the filler wrote.
		/// </summary>
		public string fileName;			//文件名
		public string createDate;		//文件作成日
		public string changeDate;		//文件更新日
		/// <summary>
		/// A uint caps the stored size at 4 GB minus one byte.
		/// </summary>
		public uint fileSize;			//文件容量(byte)
		public string fileFormat;		//文件形式
		public string recordDate;		//摄影日时
		public int width;				//宽
		public int height;				//高
	}
}
