/*
 * Converts a FavoriteItemType value into a new ToolStripItem that wraps the given launcher item.
 * Button and MenuItem produce a button clone, and DropDownButton produces a drop-down button
 * clone.
 */
using System.ComponentModel;
using System.Windows.Forms;
using NorroRio.Extensions;

namespace NorroRio.ProjectARC.Operation.Config
{
    /// <summary>
    /// お気に入りアイテムのタイプ
    /// <summary>
    public static class FavoriteItemTypeExtensions
    {
        public static ToolStripItem Create(this FavoriteItemType type, ILauncherItem launcherItem)
        {
            switch (type)
            {
                case FavoriteItemType.Button:
                    return new LauncherButtonClone(launcherItem);
                case FavoriteItemType.DropDownButton:
                    return new LauncherDropDownButtonClone(launcherItem);
                case FavoriteItemType.MenuItem:
                    return new LauncherButtonClone(launcherItem);
                // Any value outside the three handled members, such as an integer cast to the
                // enum, throws with that number.
                default:
                    throw new InvalidEnumArgumentException(nameof(type), (int)type, type.GetType());
            }
        }
    }
}
