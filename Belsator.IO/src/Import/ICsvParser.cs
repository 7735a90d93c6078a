/*
 * Declares reading a DateTime from one line of CSV text.
 */
using System;

namespace Belsator.IO.Import
{
	internal interface ICsvParser
	{
		DateTime GetDateTime(string line);
	}
}
