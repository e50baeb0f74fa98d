/*
 * Copies a login reply and an item config row into new client entity objects, so later changes to
 * a ContextUser's bag do not touch the reply it came from.
 */
using System.Collections.Generic;
using Entity;

namespace Extension
{
    /// <summary>
    /// Maps protobuf messages and config rows to the client's entities.
    /// </summary>
    public static class EntityMapping
    {
        public static ContextUser MapContextUser(PRO_LoginUser user)
        {
            ContextUser ctxUser = new ContextUser();
            ctxUser.UserId = user.Uid;
            ctxUser.UserName = user.UserName;
            ctxUser.HeadId = user.HeadId;
            ctxUser.CurrentPackages = new List<Package>();
            // Each pair of the reply's item map becomes one bag entry, key as item id and value as
            // quantity; an empty map gives an empty bag that ContextUser.SetQuantity can extend
            // later.
            foreach (KeyValuePair<uint, uint> item in user.Item)
            {
                Package package = new Package();
                package.Item = new PackageItem { Id = item.Key };
                package.Quantity = item.Value;
                ctxUser.CurrentPackages.Add(package);
            }
            return ctxUser;
        }

        public static SkinItem MapSkinItem(ItemVO itemVo)
        {
            SkinItem skinItem = new SkinItem();
            skinItem.Id = (uint)itemVo.id;
            return skinItem;
        }
    }
}
