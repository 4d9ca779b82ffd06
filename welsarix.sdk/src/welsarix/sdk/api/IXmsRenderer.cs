/*
 * Converts a document with a named engine. Input and output are each given as a file path, a byte
 * array or a stream, and the nine convert overloads cover every pairing. Every convert returns
 * void, so the four read-only properties are the interface's only outcome values.
 */
using System.IO;

using welsarix.sdk.enums;

namespace welsarix.sdk.api
{
	public interface IXmsRenderer
	{
		int ResultCode { get; }
		string ResultInfo { get; }

		int TotalPages { get; }
		int TotalWorkTime { get; }

		void convert(
			string sEngine,
			string sInputFile,
			string sOutputFile
			);

		void convert(
			string sEngine,
			string sInputFile,
			out byte[] xOutputData
			);

		void convert(
			string sEngine,
			string sInputFile,
			Stream xOutputStream
			);

		void convert(
			string sEngine,
			byte[] xInputData,
			string sOutputFile
			);

		void convert(
			string sEngine,
			byte[] xInputData,
			out byte[] xOutputData
			);

		void convert(
			string sEngine,
			byte[] xInputData,
			Stream xOutputStream
			);

		void convert(
			string sEngine,
			Stream xInputStream,
			string sOutputFile
			);

		void convert(
			string sEngine,
			Stream xInputStream,
			out byte[] xOutputData
			);

		void convert(
			string sEngine,
			Stream xInputStream,
			Stream xOutputStream
			);
	} //end interface
}
