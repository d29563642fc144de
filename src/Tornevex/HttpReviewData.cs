/*
 * Serializable holder for a reply carrying a result code and an error string.
 */
using System;

namespace Tornevex
{
	[Serializable]
	public class HttpReviewData
	{
		public int ret;

		public string error;
	}
}
