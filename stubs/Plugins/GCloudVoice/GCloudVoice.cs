// Stand-in for GCloud Voice (Tencent GVoice): logs each call and answers success; a room join completes on the next Poll.
using UnityEngine;

namespace gcloud_voice
{
    public enum GCloudVoiceMode
    {
        RealTime = 0
    }

    public class GCloudVoice
    {
        static IGCloudVoice engine;

        public static IGCloudVoice GetEngine()
        {
            return engine ?? (engine = new IGCloudVoice());
        }
    }

    public class IGCloudVoice
    {
        public enum GCloudVoiceCompleteCode
        {
            GV_ON_JOINROOM_SUCC = 1
        }

        public delegate void JoinRoomCompleteHandler(GCloudVoiceCompleteCode code, string roomName, int memberID);

        public event JoinRoomCompleteHandler OnJoinRoomComplete;

        string joiningRoom;

        internal IGCloudVoice()
        {
        }

        public int SetAppInfo(string appID, string appKey, string openID)
        {
            return Log("SetAppInfo " + appID + " " + openID);
        }

        public int SetServerInfo(string url)
        {
            return Log("SetServerInfo " + url);
        }

        public int Init()
        {
            return Log("Init");
        }

        public int SetMode(GCloudVoiceMode mode)
        {
            return Log("SetMode " + mode);
        }

        public int JoinTeamRoom(string roomName, int msTimeout)
        {
            joiningRoom = roomName;
            return Log("JoinTeamRoom " + roomName + " " + msTimeout);
        }

        public int QuitRoom(string roomName, int msTimeout)
        {
            return Log("QuitRoom " + roomName + " " + msTimeout);
        }

        public int CloseMic()
        {
            return Log("CloseMic");
        }

        public int CloseSpeaker()
        {
            return Log("CloseSpeaker");
        }

        public int Poll()
        {
            // The next Poll reports any pending join as a success with member ID 0, whatever the
            // voice server would answer.
            string room = joiningRoom;
            joiningRoom = null;
            if (room != null && OnJoinRoomComplete != null)
                OnJoinRoomComplete(GCloudVoiceCompleteCode.GV_ON_JOINROOM_SUCC, room, 0);
            return 0;
        }

        /// <summary>
        /// Only logs and gives 0; the real SDK does the work and can return error codes.
        /// </summary>
        static int Log(string call)
        {
            Debug.Log("[GCloudVoice] " + call);
            return 0;
        }
    }
}
