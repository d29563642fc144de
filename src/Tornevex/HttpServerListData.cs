/*
 * Data shapes for a server-list reply: a result code plus server entries, each with id, name,
 * address, port, status and nested title.
 */
using System;

namespace Tornevex
{
	[Serializable]
	public class HttpServerData
	{
		public string index;

		public int server_id;

		public string name;

		public int port;

		public string ip;

		public int status;

		public string na;

		public Title title;
	}

	[Serializable]
	public class Title
	{
		public string na;
	}

	public class HttpServerListData
	{
		public int ret;

		public HttpServerData[] servers;
	}
}
