using System.Collections.Generic;

namespace Entity
{
    /// <summary>
    /// The logged-in user, built from the login reply (Extension.EntityMapping.MapContextUser).
    /// </summary>
    public class ContextUser
    {
        public const uint GOLD_ID = 1020001;
        public const uint DIAMOND_ID = 1010001;

        public uint UserId { get; set; }
        public string UserName { get; set; }
        public uint HeadId { get; set; }
        public List<Package> CurrentPackages { get; set; }

        public uint GoldQty()
        {
            return Quantity(GOLD_ID);
        }

        public uint DiamondQty()
        {
            return Quantity(DIAMOND_ID);
        }

        // 0 when the user holds none of the item.
        private uint Quantity(uint itemId)
        {
            Package package = CurrentPackages.Find(x => x.Item.Id == itemId);
            return package != null ? package.Quantity : 0;
        }

        // An item the bag has no entry for yet gets one.
        public void SetQuantity(uint itemId, uint quantity)
        {
            Package package = CurrentPackages.Find(x => x.Item.Id == itemId);
            if (package == null)
            {
                package = new Package { Item = new PackageItem { Id = itemId } };
                CurrentPackages.Add(package);
            }
            package.Quantity = quantity;
        }
    }

    /// <summary>
    /// One item stack of the user's bag.
    /// </summary>
    public class Package
    {
        public PackageItem Item { get; set; }
        public uint Quantity { get; set; }
    }

    public class PackageItem
    {
        public uint Id { get; set; }
    }

    /// <summary>
    /// A store skin, built from an item config row (Extension.EntityMapping.MapSkinItem).
    /// </summary>
    public class SkinItem
    {
        public uint Id { get; set; }
    }
}
