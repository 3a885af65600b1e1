/*
 * Three ways a favorite can be shown; Button is the default value, 0.
 */
namespace NorroRio.ProjectARC.Operation.Config
{
    /// <summary>
    /// お気に入りの表現方法を表す列挙型です。
    /// </summary>
    public enum FavoriteItemType
    {
        Button,
        DropDownButton,
        MenuItem
    }
}
