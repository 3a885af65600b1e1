using System;
using System.Collections.Generic;

namespace NorroRio.Communication
{
    /// <summary>
    /// 機器から読込むパラメータを表します。
    /// </summary>
    public interface IParameterInfo
    {
        /// <summary>
        /// パラメータ名を取得します。
        /// </summary>
        string Name { get; }

        /// <summary>
        /// 参照番号を取得します。
        /// </summary>
        int ReferenceNo { get; }

        /// <summary>
        /// 読込みに使うファンクションを取得します。
        /// </summary>
        DeviceFunction SupportedFunction { get; }

        /// <summary>
        /// 変換後のデータの型を取得します。
        /// </summary>
        Type DataType { get; }

        /// <summary>
        /// 受信データを値に変換します。
        /// </summary>
        /// <param name="receiveData">このパラメータの受信データ。</param>
        /// <param name="primaryDatas">変換に使う一次パラメータの値。</param>
        /// <returns>変換した値。</returns>
        object GetData(byte[] receiveData, IDictionary<IParameterInfo, object> primaryDatas);
    }
}
