/*
 * Turns a MemoryMode value into its localized display name through the generated resources. Manual
 * and SetTime are the only values with a name; anything else throws InvalidEnumArgumentException
 * instead of yielding a blank label.
 */
using System.ComponentModel;

namespace NorroRio.ProjectARC.Recorder
{
    public static class MemoryModeExtentions
    {
        /// <summary>
        /// 記録する際の動作種別に対する表示名を返す。
        /// </summary>
        /// <param name="memoryMode">記録動作モード</param>
        /// <returns>動作モードの表示名</returns>
        public static string GetDisplayName( this MemoryMode memoryMode )
        {
            switch( memoryMode )
            {
                case MemoryMode.Manual:
                    return Properties.Resources.MemoryMode_Manual;

                // SetTime is labelled with the SpecifiedTime resource text.
                case MemoryMode.SetTime:
                    return Properties.Resources.MemoryMode_SpecifiedTime;

                default:
                    throw new InvalidEnumArgumentException( "memoryMode", (int)memoryMode, memoryMode.GetType() );
            }
        }
    }
}
