/*
 * Maps each acquisition condition to its localized display text from the resources, rejecting any
 * value that has no case.
 */
namespace NorroRio.ProjectARC.Operation
{
  using System.ComponentModel;
  using NorroRio.ProjectARC.Operation.Properties;

  /// <summary>
  /// 取得条件拡張メソッドを定義します。
  /// </summary>
  public static class AcquisitionConditionExtentions
  {
    #region 拡張メソッド
    /// <summary>
    /// 取得条件の表示名を返します。
    /// </summary>
    public static string GetDisplayName(this AcquisitionCondition condition)
    {
      switch (condition)
      {
        case AcquisitionCondition.All:
          return Resources.AcquisitionCondition_All;

        case AcquisitionCondition.Increase:
          return Resources.AcquisitionCondition_Incremental;

        default:
          // Only All and Increase have text; a cast or newly added enum value ends up here.
          throw new InvalidEnumArgumentException("condition", (int)condition, condition.GetType());
      }
    }
    #endregion
  }
}
