/*
 * Serializable holder for a login reply: a result code and a token string.
 */
using System;

namespace Tornevex
{
	[Serializable]
	public class HttpLoginData
	{
		public int ret;

		public string token;
	}
}
