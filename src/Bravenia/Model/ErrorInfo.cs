/*
 * Holds one SourceAddError together with an ArrayList of the files it relates to.
 */
using System.Collections;

namespace Bravenia.Model
{
	// DisplaySource生成時エラー情報を格納いたします
	public class ErrorInfo
	{
		private SourceAddError m_error; // エラー情報
		private ArrayList m_relateFiles;	// 該当コンテンツ

		// コンストラクタ
		public ErrorInfo()
		{
			// Starts empty, not null, so callers can append at once; the setter can still replace
			// it with any list or null.
			this.m_relateFiles = new ArrayList();
		}
		#region プロパティ
		public SourceAddError Error
		{ // タイプ属性
			set { m_error = value; }
			get { return m_error; }
		}
		public ArrayList RelateFiles
		{ // ファイル属性
			set { m_relateFiles = value; }
			get { return m_relateFiles; }
		}
		#endregion
	}
}
