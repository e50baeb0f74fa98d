/*
 * Holds the route strings the client talks to the server with. Request routes follow the form
 * server.handler.method, grouped into lobby and in-game calls, and push routes are the event names
 * the server sends. Decoders maps some of these routes to the protobuf MessageParser for their
 * body. Routes such as BUY_ITEM, USE_SKILL or ON_HIT have no entry in it.
 */
using Server;
using Server.Gate.Handler;
using Server.Connector.Handler;
using Server.Game.Handler;
using Server.Area.Handler;
using System.Collections.Generic;

namespace Pomelo.DotNetClient
{
    public class Route
	{


		public static string QUERY_ENTRY = "gate.handler.queryEntry";

		// lobby
		public static string LOGIN = "connector.handler.login";

		public static string SYNC_TIME = "connector.handler.syncTime";

		public static string RECONNECT = "connector.handler.reconnect";

		public static string MATCH = "game.handler.match";

		public static string CANCEL_MATCH = "game.handler.cancelMatch";

		public static string ENTER = "game.handler.enter";

		public static string QUERY_ITEM = "game.handler.queryItem";

		public static string QUICK_BUY = "game.handler.quickBuy";

		public static string BUY_ITEM = "game.handler.buyItem";

		public static string DRESS_UP_ITEM = "game.handler.dressUpItem";

		public static string RENAME = "game.handler.rename";

		public static string CHANGE_HEAD_ICON = "game.handler.changeHeadIcon";

		public static string QUERY_SHARE_INFO = "game.handler.queryShareInfo";

		public static string GET_USER_LOG = "game.handler.getUserLog";

		// game
		public static string CONTROL = "area.handler.control";
        public static string QUIT_ROOM = "area.handler.quitRoom";

		public static string USE_SKILL = "area.handler.useSkill";
		
		public static string QUERY_ALL = "area.handler.queryAll";
		
		public static string RELIVE = "area.handler.relive";
		
		public static string SELECT_SKILL = "area.handler.selectSkill";
		
		public static string COMMAND = "area.handler.command";

		// boradcast push
		public static string ON_MATCH = "onMatch";

		public static string ON_START = "onStart";

		public static string ON_ADD = "onAdd";

		public static string ON_LEAVE = "onLeave";

		public static string ON_KICK = "onKick";

		public static string ON_HIT = "onHit";

		/// <summary>
		/// PomeloClient.processMessage times each push on this route to track recent frame gaps and
		/// the current delay, and disconnects when too many gaps are slow.
		/// </summary>
		public static string ON_FRAME = "onFrame";

		public static string ON_SHOT = "onShot";

		public static string ON_RELIVE = "onRelive";

		public static string ON_GAME_OVER = "onGameOver";

		public static string ON_MAP_FOODS = "onMapFoods";
		
		public static string ON_OFF_LINE = "onOffline";
		
		public static string ON_KILL = "onKill";

		public static string ON_UPDATE_USER = "onUpdateUser";

		public static string ON_UPDATE_ITEM = "onUpdateItem";

		/// <summary>
		/// Decoders below is built from these static fields when the type is initialized, and
		/// static initializers run in text order. Declaring Decoders above the strings would
		/// therefore key it with nulls. Because the fields are not const, reassigning one later
		/// does not change the keys already stored.
		/// </summary>
		public static string ON_UPDATE_COMMAND = "onUpdateCommand";

		// decoder
		public static Dictionary<string, Google.Protobuf.MessageParser> Decoders = new Dictionary<string, Google.Protobuf.MessageParser> {
			{QUERY_ENTRY, queryEntry.Parser},
			{LOGIN, login.Parser},
			{SYNC_TIME, syncTime.Parser},
			{MATCH, match.Parser},
			{QUERY_ITEM, queryItem.Parser},
			{QUERY_SHARE_INFO, queryShareInfo.Parser},
			{GET_USER_LOG, getUserLog.Parser},

			{QUERY_ALL, queryAll.Parser},

			{RECONNECT, reconnect.Parser},

			{ON_MATCH, onMatch.Parser},
			{ON_START, onStart.Parser},
			{ON_KICK, onKick.Parser},
			{ON_LEAVE, onLeave.Parser},
			{ON_FRAME, onFrame.Parser},
			{ON_GAME_OVER, onGameOver.Parser},
            {ON_UPDATE_ITEM, onUpdateItem.Parser},
			{ON_UPDATE_COMMAND, onUpdateCommand.Parser}
		};
	}
}
