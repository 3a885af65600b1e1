/*
 * Describes one stored trend point (its data number, device model and parameter name) and converts
 * it to and from a byte layout. The layout is a 4-byte data number, then each string as a 4-byte
 * byte count followed by its bytes in TrendStorageData.Encoding. GetSerializeSize computes the
 * length Serialize produces, so callers can size buffers or skip past a header. Deserialize reads
 * the same layout back from any offset.
 */
using System;
using System.Linq;
using System.Text;


namespace NorroRio.ProjectARC.Recorder
{
    public class TrendStorageRecordHeader
    {
        /// <summary>
        /// 点データ数を取得します。
        /// </summary>
        public int DataNumber { get; private set; }

        /// <summary>
        /// デバイスの型番を取得します。
        /// </summary>
        public string DeviceModel { get; private set; }

        /// <summary>
        /// 点データ名を取得します。
        /// </summary>
        public string ParameterName { get; private set; }

        /// <summary>
        /// インスタンスを作成します。
        /// </summary>
        /// <param name="dataNumber"></param>
        /// <param name="deviceModel"></param>
        /// <param name="parameterName"></param>
        public TrendStorageRecordHeader(int dataNumber, string deviceModel, string parameterName)
        {
            DataNumber = dataNumber;
            DeviceModel = deviceModel;
            ParameterName = parameterName;
        }

        /// <summary>
        /// シリアライズ用のサイズを取得します。
        /// </summary>
        /// <returns></returns>
        public int GetSerializeSize()
        {
            var encoding = TrendStorageData.Encoding;

            // Example: a 3-byte device model and a 5-byte parameter name give 4 + 4 + 3 + 4 + 5 =
            // 20 bytes. A null string makes GetByteCount throw.
            return sizeof(int)                                                  // dataNumber
                + sizeof(int) + encoding.GetByteCount(DeviceModel)              // deviceModel
                + sizeof(int) + encoding.GetByteCount(ParameterName)            // parameterName
            ;
        }

        /// <summary>
        /// シリアライズ データを取得します
        /// </summary>
        /// <returns></returns>
        public byte[] Serialize()
        {
            var encoding = TrendStorageData.Encoding;
            var serializedData = Enumerable.Empty<byte>();
            // BitConverter writes integers in the machine's byte order, which Deserialize reads
            // back with the same order.
            serializedData = serializedData.Concat(BitConverter.GetBytes(DataNumber));

            var byteDeviceModel = encoding.GetBytes(DeviceModel);
            // The length prefix counts encoded bytes, not characters, so multibyte text still
            // decodes to the right span.
            serializedData = serializedData
                .Concat(BitConverter.GetBytes(byteDeviceModel.Length))
                .Concat(byteDeviceModel)
            ;
            var byteParameterName = encoding.GetBytes(ParameterName);
            serializedData = serializedData
                .Concat(BitConverter.GetBytes(byteParameterName.Length))
                .Concat(byteParameterName)
            ;

            return serializedData.ToArray();
        }

        /// <summary>
        /// シリアライズ データから データ列を復元します
        /// </summary>
        /// <param name="serializedData"></param>
        /// <param name="seekPosition"></param>
        /// <returns></returns>
        public static TrendStorageRecordHeader Deserialize(byte[] serializedData, int seekPosition)
        {
            var encoding = TrendStorageData.Encoding;
            var seek = seekPosition;

            // Reading needs at least 4 bytes from seekPosition, plus each length prefix and its
            // string, inside the array, or BitConverter or GetString throws.
            var dataNumber = BitConverter.ToInt32(serializedData, seekPosition);
            seek += sizeof(int);

            var deviceModelLength = BitConverter.ToInt32(serializedData, seek);
            seek += sizeof(int);
            // Decoding uses the stored byte count, so the header consumes 12 bytes plus both
            // string lengths from seekPosition.
            var deviceModel = encoding.GetString(serializedData, seek, deviceModelLength);
            seek+= deviceModelLength;

            var parameterNameLength = BitConverter.ToInt32(serializedData, seek);
            seek += sizeof(int);
            var parameterName = encoding.GetString(serializedData, seek, parameterNameLength);
            seek += parameterNameLength;

            return new TrendStorageRecordHeader(dataNumber, deviceModel, parameterName);
        }
    }
}
