/*
 * Config record with an integer id and a string key, both read by fromXML from element attributes;
 * PrimeryKey reads and writes id, so records sort by id.
 */
namespace Assets.Script.vo
{
    public class LoadingTipVo : BaseVO
    {
        /** 提示ID */
        public int id;

        /** 提示key */
        public string key;

        public override int PrimeryKey
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        public override void fromXML(XML x)
        {
            id = x.getInt("id");
            key = x.getString("key");
        }
    }
}
