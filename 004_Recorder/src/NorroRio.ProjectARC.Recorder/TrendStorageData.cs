/*
 * Keeps trend samples for one entry group in a fixed-size ring buffer and reads and writes them in
 * a binary file. The file holds a fixed header, then the serialized field headers, then one record
 * per slot. Increment advances and wraps the slot, and WriteRecord stores the slot number and then
 * the record at that slot's offset. DeserializeHeader followed by LoadRecoeds rebuilds the object
 * with slots after the current one placed first. A lock guards the in-memory list for Add,
 * RemoveAtFirst and Records.
 */
using System;
using System.Linq;

using System.Collections.Generic;
using System.IO;
using System.Text;

namespace NorroRio.ProjectARC.Recorder
{
	public class TrendStorageData
	{
		/// <summary>
		/// Byte offsets of the fixed header: version, buffer size, interval ticks (8 bytes), base
		/// time (8 bytes), current slot, field count, byte length of the serialized field headers,
		/// then the field headers from 0x24.
		/// </summary>
		private const int SeekPositionFileVersion = 0x00;
		private const int SeekPositionBufferSize = 0x04;
		private const int SeekPositionInterval = 0x08;
		private const int SeekPositionBaseTime = 0x10;
		private const int SeekPositionCurrentRecord = 0x18;
		private const int SeekPositionFieldCount = 0x1C;
		private const int SeekPositionRecordHeaderSize = 0x20;
		private const int SeekPositionRecordHeader = 0x24;

		private readonly object _syncObject = new object();
		SynchronizedCollection<TrendStorageRecord> _records = new SynchronizedCollection<TrendStorageRecord>();

		public TrendStorageData(int bufferSize, TimeSpan interval, DateTime baseTime, TrendStorageRecordHeader[] headers)
		{
			// -1 marks that no slot has been written yet, so the first Increment selects slot 0.
			this.CurrentRecordIndex = -1;
			this.BufferSize = bufferSize;
			this.Interval = interval;
			this.BaseTime = baseTime;
			this.Headers = headers;
		}

		public int CurrentRecordIndex
		{
			get;
			private set;
		}

		/// <summary>
		/// Returns SeekPositionFileVersion, so the version written is 0 unless a subclass overrides
		/// it.
		/// </summary>
		protected virtual int FileVersion
		{
			get
			{
				return SeekPositionFileVersion;
			}
		}

		public int BufferSize
		{
			get;
			private set;
		}

		/// <summary>
		/// 單位時間
		/// </summary>
		public TimeSpan Interval
		{
			get;
			private set;
		}

		/// <summary>
		/// 欄位定義
		/// </summary>
		public TrendStorageRecordHeader[] Headers
		{
			get;
			private set;
		}

		/// <summary>
		/// 第一筆日期
		/// </summary>
		public DateTime BaseTime
		{
			get;
			private set;
		}

		/// <summary>
		/// 欄位數
		/// </summary>
		public int FieldCount
		{
			get { return this.Headers.Length; }
		}

		public SynchronizedReadOnlyCollection<TrendStorageRecord> Records
		{
			get
			{
				lock (_syncObject)
				{
					return new SynchronizedReadOnlyCollection<TrendStorageRecord>(_records.SyncRoot, _records);
				}
			}
		}

		public static Encoding Encoding
		{
			get { return Encoding.UTF8; }
		}

		/// <summary>
		/// Buffer size comes from the group's sample count, with one field header per entry data
		/// item in group order.
		/// </summary>
		public static TrendStorageData FromGroupRecord(DateTime baseTime, EntryGroupConfigRecord groupConfigRecord)
		{
			var bufferSize = groupConfigRecord.TorendConfig.SampleCount;

			var interval = groupConfigRecord.TorendConfig.GetInterval();

			var headers = groupConfigRecord.EntryDatas.Select(r => new TrendStorageRecordHeader(r.DataNumber, r.DeviceRecordConfig.ModelCode, r.RecordData.Name));

			return new TrendStorageData(bufferSize, interval, baseTime, headers.ToArray());
		}

		public void Add(TrendStorageRecord record)
		{
			lock (_syncObject)
			{
				_records.Add(record);
			}
		}

		public void RemoveAtFirst()
		{
			lock (_syncObject)
			{
				_records.RemoveAt(0);
			}
		}

		/// <summary>
		/// With BufferSize 3 the index runs -1, 0, 1, 2, 0, 1, and so on, overwriting the oldest
		/// slot after the first wrap.
		/// </summary>
		public void Increment()
		{
			this.CurrentRecordIndex++;

			// 現在位置が表示バッファサイズを超えていたら、現在位置を0にする。
			if (this.CurrentRecordIndex >= this.BufferSize)
			{
				this.CurrentRecordIndex = 0;
			}
		}

		/// <summary>
		/// The slot number goes into the header first, so a reader can tell which slot is newest;
		/// call Increment before this so the index is 0 or more.
		/// </summary>
		public void WriteRecord(Stream stream, TrendStorageRecord record)
		{
			// -------------------------------------------------
			// 現在位置を書き込む処理
			var currentRecordIndexData = BitConverter.GetBytes(CurrentRecordIndex);

			stream.Seek(SeekPositionCurrentRecord, SeekOrigin.Begin);
			stream.Write(currentRecordIndexData, 0, currentRecordIndexData.Length);

			// -------------------------------------------------
			// 対象のデータを書き込む処理

			var data = record.Serialize();
			var position = GetSeekPositioinRecord(CurrentRecordIndex);
			stream.Seek(position, SeekOrigin.Begin);
			stream.Write(data, 0, data.Length);
		}

		public static int ReadRecordHeaderSize(Stream stream)
		{
			var length = sizeof(Int32);
			var data = new byte[length];
			stream.Seek(SeekPositionRecordHeaderSize, SeekOrigin.Begin);
			stream.Read(data, 0, data.Length);
			return BitConverter.ToInt32(data, 0);
		}

		/// <summary>
		/// Total header bytes before the records: 0x24 fixed bytes plus the field header block,
		/// e.g. 40 bytes of field headers gives 76.
		/// </summary>
		public static int GetHeaderSize(int recordHeaderSize)
		{
			return SeekPositionRecordHeader + recordHeaderSize;
		}

		public int GetSeekPositioinRecord()
		{
			return GetSeekPositioinRecord(Headers);
		}

		public static int GetSeekPositioinRecord(TrendStorageRecordHeader[] headers)
		{
			return SeekPositionRecordHeader + headers.Sum(r => r.GetSerializeSize());
		}

		/// <summary>
		/// Slot offset is the end of the headers plus the sizes of the records before it; with a
		/// record start of 76 and 20-byte records, slot 2 starts at 116.
		/// </summary>
		public int GetSeekPositioinRecord(int recordIndex)
		{
			return GetSeekPositioinRecord(Headers) + Records.Take(recordIndex).Sum(r => r.GetSerializeSize());
		}

		/// <summary>
		/// Writes -1 as the current slot, so a new file reads back as empty, and stores the field
		/// header byte count that ReadRecordHeaderSize later uses.
		/// </summary>
		public byte[] SerielizeHeader()
		{
			var data = Enumerable.Empty<byte>();
			data = data.Concat(BitConverter.GetBytes(this.FileVersion));
			data = data.Concat(BitConverter.GetBytes(this.BufferSize));
			data = data.Concat(BitConverter.GetBytes(this.Interval.Ticks));
			data = data.Concat(BitConverter.GetBytes(this.BaseTime.ToBinary()));
			data = data.Concat(BitConverter.GetBytes(-1));
			data = data.Concat(BitConverter.GetBytes(this.FieldCount));

			var headerData = this.Headers.SelectMany(r => r.Serialize());
			data = data.Concat(BitConverter.GetBytes(headerData.Count()));
			data = data.Concat(headerData);

			return data.ToArray();
		}

		/// <summary>
		/// Reads the field header length first so the whole header, fixed part plus field headers,
		/// is read in one pass from offset 0.
		/// </summary>
		public static TrendStorageData DeserializeHeader(Stream stream)
		{
			var headerSize = ReadRecordHeaderSize(stream);
			var dataSize = GetHeaderSize(headerSize);
			var data = new byte[dataSize];
			stream.Seek(SeekPositionFileVersion, SeekOrigin.Begin);
			stream.Read(data, 0, data.Length);
			return DeserializeHeader(data);
		}

		/// <summary>
		/// Field headers are parsed one after another, each advancing by its own serialized size;
		/// the current slot is set after construction because the constructor resets it to -1.
		/// </summary>
		public static TrendStorageData DeserializeHeader(byte[] serializedData)
		{
			var version = BitConverter.ToInt32(serializedData, SeekPositionFileVersion);
			var bufferSize = BitConverter.ToInt32(serializedData, SeekPositionBufferSize);
			var interval = TimeSpan.FromTicks(BitConverter.ToInt64(serializedData, SeekPositionInterval));
			var baseTime = DateTime.FromBinary(BitConverter.ToInt64(serializedData, SeekPositionBaseTime));
			var fieldCount = BitConverter.ToInt32(serializedData, SeekPositionFieldCount);

			var offset = SeekPositionRecordHeader;

			var headers = new TrendStorageRecordHeader[fieldCount];
			for (var i = 0; i < fieldCount; i++)
			{
				headers[i] = TrendStorageRecordHeader.Deserialize(serializedData, offset);
				offset += headers[i].GetSerializeSize();
			}

			var currentRecordIndex = BitConverter.ToInt32(serializedData, SeekPositionCurrentRecord);

			var data = new TrendStorageData(bufferSize, interval, baseTime, headers);
			data.CurrentRecordIndex = currentRecordIndex;
			return data;
		}

		public void LoadRecoeds(Stream stream)
		{
			var data = new byte[stream.Length];
			stream.Seek(0, SeekOrigin.Begin);
			stream.Read(data, 0, data.Length);
			LoadRecoeds(data);
		}

		/// <summary>
		/// Rebuilds oldest-first order from ring slots, reading records until the data ends. Slots
		/// up to CurrentRecordIndex are appended; later slots are inserted at the front in
		/// sequence. With slots a b c d e and current slot 1 the list becomes c d e a b; with -1 it
		/// stays in file order. Records are added to any already in the list.
		/// </summary>
		public void LoadRecoeds(byte[] serializedData)
		{
			var recordIndex = 0;
			var currentInsertIndex = 0;
			var offset = GetSeekPositioinRecord();
			while (offset < serializedData.Length)
			{
				var record = TrendStorageRecord.Deserialize(Headers, serializedData, offset);

				if (recordIndex <= CurrentRecordIndex)
				{
					_records.Add(record);
				}
				else
				{
					_records.Insert(currentInsertIndex, record);
					currentInsertIndex++;
				}

				offset += record.GetSerializeSize();

				recordIndex++;
			}
		}

		/// <summary>
		/// Parses the header and the records from the same complete file image.
		/// </summary>
		public static TrendStorageData Deserialize(byte[] serializedData)
		{
			var data = DeserializeHeader(serializedData);
			data.LoadRecoeds(serializedData);
			return data;
		}
	}

	public class InvalidMemoryHeaderException : Exception
	{
		public InvalidMemoryHeaderException()
		{
		}

		public InvalidMemoryHeaderException(string message)
			: base(message)
		{
		}

		public InvalidMemoryHeaderException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
