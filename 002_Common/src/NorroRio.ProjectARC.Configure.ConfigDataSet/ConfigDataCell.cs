/*
 * Holds one typed setting value together with the delegates that build its editor control, check
 * it, and turn it into and out of device bytes. Reading from a device goes through
 * SetCommandValue, which decodes the bytes into Value and keeps a re-encoded snapshot in
 * _deviceValue; writing uses GetCommandValue. IsUpdateByNeed compares the current value's bytes
 * with that snapshot, and GetForeColor turns the result into gray, blue or black. Every assignment
 * to Value raises ValueChanged, and a changed DisplayFormat raises StyleChanged.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Linq;
using System.Xml.Serialization;
using System.Drawing;
using NorroRio.Communication;

namespace NorroRio.ProjectARC.Configure.ConfigDataSet
{
    /// <summary>
    /// 編集対象となる設定値を保持するセルを提供します。
    /// </summary>
    /// <typeparam name="T">設定値の型を指定します。</typeparam>
    public class ConfigDataCell<T> : IConfigDataCell
    {
        /// <summary>
        /// 参照NOの値を取得します。
        /// </summary>
        public int ReferenceCode { get; private set; }

        /// <summary>
        /// 参照に使用するファンクションコードを取得します。
        /// </summary>
        public DeviceFunction[] FunctionCode { get; private set; }

        /// <summary>
        /// データを保持するテーブルを取得します。
        /// </summary>
        public IConfigDataTable Table
        {
            // Delegates to the owning column, so Column must be assigned before this is read or a
            // NullReferenceException follows.
            get { return Column.Table; }
        }

        /// <summary>
        /// 所属するカラムを取得します。
        /// </summary>
        public ConfigDataColumn Column { get; set; }

        /// <summary>
        /// 所属する行を取得します。
        /// </summary>
        public ConfigDataRow Row { get; set; }

        /// <summary>
        /// データ編集方法を取得または設定します。
        /// </summary>
        /// <value>データ編集方法</value>
        public InputType DataInputType { get; set; }

        /// <summary>
        /// 値の取得が必要の場合に値を取得します。
        /// </summary>
        public virtual bool IsUpdateByNeed
        {
            get
            {
                try
                {
                    // Encodes the current value, passes both it and the stored device snapshot
                    // through _convertReceivesToEditer, and reports a difference unless the two
                    // byte sequences match element by element. Before any SetCommandValue the
                    // snapshot is an empty array, so any value that encodes to at least one byte
                    // counts as changed.
                    var result = true;
                    var editerValue = _convertBytes(Value);
                    var receiveEditerValue = _convertReceivesToEditer(_deviceValue);
                    // Example with an encoder that writes an int as two little-endian bytes and
                    // the identity receive conversion: after a device read of 5 the snapshot is 05
                    // 00; editing to 6 gives 06 00, the sequences differ and the result is true;
                    // editing back to 5 gives false.
                    if (_convertReceivesToEditer(editerValue).SequenceEqual(receiveEditerValue))
                    {
                        result = false;
                    }
                    return result;
                }
                catch (Exception)
                {
                    // A failure in any converter is treated as a difference rather than
                    // propagated, so callers such as GetForeColor get true instead of an
                    // exception.
                    return true;
                }
            }
        }

        /// <summary>
        /// 表示スタイルを示す文字列を取得または設定します。
        /// </summary>
        public string DisplayFormat
        {
            get { return _displayFormat; }
            set
            {
                // The event fires only when the text actually changes; since the field starts as
                // an empty string, the constructor's assignment of string.Empty raises nothing.
                if (_displayFormat != value)
                {
                    _displayFormat = value;
                    OnStyleChanged(EventArgs.Empty);
                }
            }
        }

        private string _displayFormat = string.Empty;

        /// <summary>
        /// 設定値の型を取得します。
        /// </summary>
        public Type DataType
        {
            get { return typeof(T); }
        }

        /// <summary>
        /// 設定値の変換を行う場合の辞書を取得します。
        /// </summary>
        public IDictionary DataMap { get; set; }

        /// <summary>
        /// 設定値を取得または設定します。
        /// </summary>
        public T Value
        {
            get { return _value; }
            set
            {
                // There is no equality check, so assigning the same value again still raises
                // ValueChanged.
                _value = value;
                OnValueChecnged(new EventArgs());
            }
        }
        private T _value;

        /// <summary>
        /// Bytes last read from the device, re-encoded from the decoded value rather than kept raw;
        /// an empty array means no read has happened yet.
        /// </summary>
        private byte[] _deviceValue;

        /// <summary>
        /// 工場出荷時の設定値を取得または設定します。
        /// </summary>
        public virtual T DefaultValue
        {
            get { return _defaultValue; }
            set
            {
                _defaultValue = value;
                // Setting the default also overwrites the current value and raises ValueChanged,
                // so assigning DefaultValue after an edit discards that edit.
                Value = value;
            }
        }

        private T _defaultValue;

        /// <summary>
        /// Behaviour supplied by the creator: editor factory, validation rule, value-to-bytes
        /// encoder, bytes-to-value decoder, and the conversion applied to both sides of the
        /// IsUpdateByNeed comparison.
        /// </summary>
        private Func<Control> _createEditor;
        private Func<T, bool> _validate;
        private Func<T, byte[]> _convertBytes;
        private Func<byte[], T> _convertItem;
        private Func<byte[], byte[]> _convertReceivesToEditer;

        /// <summary>
        /// <see cref="ConfigDataCell{T}"/> クラスの新しいインスタンスを初期化します。
        /// 受信データの変換処理には、受け取ったデータをそのまま返す処理が使われます。
        /// </summary>
        /// <param name="refCode">参照NO</param>
        /// <param name="functionCode">ファンクションコード</param>
        /// <param name="createEditor">編集用コントロール</param>
        /// <param name="validate">妥当性判定</param>
        /// <param name="convertBytes">デバイス送信用値変換処理</param>
        /// <param name="convertItem">デバイス受信値変換処理</param>
        public ConfigDataCell(int refCode, DeviceFunction[] functionCode, Func<Control> createEditor, Func<T, bool> validate, Func<T, byte[]> convertBytes, Func<byte[], T> convertItem)
            : this(refCode, functionCode, createEditor, validate, convertBytes, convertItem,
            delegate(byte[] r)
            {
                // Identity conversion, so received bytes are compared exactly as encoded.
                return r;
            })
        {
        }

        /// <summary>
        /// <see cref="ConfigDataCell{T}"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="refCode">参照NO</param>
        /// <param name="functionCode">ファンクションコード</param>
        /// <param name="createEditor">編集用コントロール</param>
        /// <param name="validate">妥当性判定</param>
        /// <param name="convertBytes">デバイス送信用値変換処理</param>
        /// <param name="convertItem">デバイス受信値変換処理</param>
        /// <param name="convertReceivesToEditer"> デバイスより取得した受信データを編集に使われる受信データに変換処理するデリゲート。</param>
        public ConfigDataCell(int refCode, DeviceFunction[] functionCode, Func<Control> createEditor, Func<T, bool> validate, Func<T, byte[]> convertBytes, Func<byte[], T> convertItem, Func<byte[], byte[]> convertReceivesToEditer)
        {
            // The receive conversion is not checked here; the shorter constructor passes the
            // identity delegate.
            if (createEditor == null) throw new ArgumentNullException("createEditor");
            if (validate == null) throw new ArgumentNullException("validate");
            if (convertBytes == null) throw new ArgumentNullException("convertBytes");
            if (convertItem == null) throw new ArgumentNullException("convertItem");

            // Starts empty so GetBeforeValue returns null and IsUpdateByNeed sees no device value
            // until the first SetCommandValue.
            _deviceValue = new byte[0];

            this.ReferenceCode = refCode;
            this.FunctionCode = functionCode;
            this.DataMap = null;
            _createEditor = createEditor;
            _validate = validate;
            _convertBytes = convertBytes;
            _convertItem = convertItem;
            // Only the backing field is set, so Value also stays at default(T) and no ValueChanged
            // is raised during construction.
            _defaultValue = default(T);
            DisplayFormat = string.Empty;

            _convertReceivesToEditer = convertReceivesToEditer;
        }


        /// <summary>
        /// コマンド送信値を取得します。
        /// </summary>
        /// <returns>コマンド送信値</returns>
        public byte[] GetCommandValue()
        {
            // Encodes the current value, not the default or the last device value.
            return _convertBytes(Value);
        }

        /// <summary>
        /// デバイス受信値からコマンド受信値を設定します。
        /// </summary>
        /// <param name="command">デバイス受信値</param>
        public void SetCommandValue(byte[] command)
        {
            // Decoding goes through the Value setter, so ValueChanged fires before the snapshot
            // below is updated; handlers reading IsUpdateByNeed at that moment still compare
            // against the previous snapshot.
            Value = _convertItem(command);
            // デバイスからデータパラメータを取得した場合、
            // デバイス受信値を保持する
            _deviceValue = _convertBytes(Value);
        }

        /// <summary>
        /// 値を設定します。
        /// </summary>
        /// <param name="item">設定値</param>
        /// <returns>セットに成功した場合 true</returns>
        public bool SetValue(object item)
        {
            return SetValue(item, true);
        }

        /// <summary>
        /// 妥当性判定の有無を指定して値を設定します。
        /// </summary>
        /// <param name="item">セットしたい値</param>
        /// <param name="isValidate"> 判定をするか</param>
        /// <returns>セットに成功した場合 true</returns>
        private bool SetValue(object item, bool isValidate)
        {
            var result = false;
            // The type test rejects null as well as values of another type, and both cases throw
            // rather than return false; false comes back only when validation fails.
            if (item is T)
            {
                // The validator is evaluated first, so it runs even when isValidate is false; its
                // result decides the outcome only when validation is requested.
                if (_validate((T)item) || !isValidate)
                {
                    Value = (T)item;
                    result = true;
                }
            }
            else
            {
                // The message is the resource format filled with the expected type.
                throw new InvalidCastException(string.Format(NorroRio.ProjectARC.Configure.Properties.Resources.ConfigDataCell_InvalidCast, typeof(T)));
            }
            return result;
        }

        /// <summary>
        /// 妥当性判定を行わずに値を設定します。
        /// </summary>
        /// <param name="item">セットしたい値</param>
        /// <returns>判定せずにセットする</returns>
        public bool SetFileValue(object item)
        {
            // Same as SetValue except that the validator's verdict is ignored, so a value breaking
            // the rule is stored and true is returned; a value of the wrong type still throws.
            return SetValue(item, false);
        }

        /// <summary>
        /// 値を取得します。
        /// </summary>
        /// <returns>設定値</returns>
        public virtual object GetValue()
        {
            return Value;
        }

        /// <summary>
        /// Returns the factory default, unaffected by edits or device reads.
        /// </summary>
        public virtual object GetDefaultValue()
        {
            return DefaultValue;
        }

        /// <summary>
        /// 値編集用のコントロールを作成します。
        /// </summary>
        /// <returns>値編集用のコントロール</returns>
        public System.Windows.Forms.Control CreateEditor()
        {
            return _createEditor();
        }

        /// <summary>
        /// 表示スタイルが変化した場合に発生します。
        /// </summary>
        public event EventHandler StyleChanged;

        /// <summary>
        /// <see cref="StyleChanged"/> イベントを発生させます。
        /// </summary>
        /// <param name="e">イベントデータを格納した <see cref="EventArgs"/> </param>
        protected virtual void OnStyleChanged(EventArgs e)
        {
            if (StyleChanged != null) StyleChanged(this, e);
        }

        /// <summary>
        /// 値が変化した際に発生します。
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// <see cref="ValueChanged"/> イベントを発生させます。
        /// </summary>
        /// <param name="e">イベントデータを格納した <see cref="EventArgs"/> </param>
        private void OnValueChecnged(EventArgs e)
        {
            if (ValueChanged != null) ValueChanged(this, e);
        }

        /// <summary>
        /// 値を初期値で初期化します。
        /// </summary>
        public void InitializeValue()
        {
            // Goes through the Value setter, so ValueChanged fires.
            Value = DefaultValue;
        }

        /// <summary>
        /// このセルのコピー情報を取得します。
        /// </summary>
        /// <returns>コピー情報</returns>
        public CopyDataCell GetCopyCell()
        {
            T result;
            // データのコピー
            // シリアライズ化してデシリアライズして返します。
            using (MemoryStream stream = new MemoryStream())
            {
                // Deep copy by an XML round trip through memory, so the copy shares no references
                // with Value; T must be serializable by XmlSerializer, which throws otherwise.
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                serializer.Serialize(stream, Value);
                stream.Position = 0;
                result = (T)serializer.Deserialize(stream);
            }
            // The copy carries typeof(T) alongside the value.
            return new CopyDataCell(result, DataType);
        }

        /// <summary>
        /// ルールチェックの妥当性を返す
        /// </summary>
        /// <returns>ルールチェック合格の場合 True  </returns>
        public bool Validate()
        {
            return _validate(this.Value);
        }

        public object GetBeforeValue()
        {
            // Null means no device value has been recorded, including when the encoder produced
            // zero bytes.
            if (_deviceValue == null || _deviceValue.Length <= 0)
            {
                return null;
            }
            // Decodes a clone so the decoder cannot alter the stored snapshot.
            return _convertItem((byte[])_deviceValue.Clone());
        }

        public virtual Color GetForeColor()
        {
            // Cells not editable in their row or column are gray whatever their value; otherwise
            // blue marks a value differing from the last device read and black one that matches.
            // Both Row and Column must be set.
            if (!Row.AllowEditing || !Column.AllowEditing)
            {
                return Color.Gray;
            }
            else if (IsUpdateByNeed)
            {
                return Color.Blue;
            }
            else
            {
                return Color.Black;
            }
        }
    }
}
