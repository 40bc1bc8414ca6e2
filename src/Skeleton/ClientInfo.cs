/*
 * Holds one connected client's identifiers, names and last acknowledged snapshot.
 */
using UnityEngine;


namespace Skeleton
{
	namespace Realtime
	{
		public class ClientInfo
		{
			public int connectionId;
			public string playerId;
			public string playerName;
			public int lastAckSnapshot = -1;
			public uint objectId;
		}
	}
}
