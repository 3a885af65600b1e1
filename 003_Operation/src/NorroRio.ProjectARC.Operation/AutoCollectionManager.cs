/*
 * Runs a timer-driven FTP mirror as a process-wide singleton. Start sets up a timer whose callback
 * walks the remote tree recursively, copying files into the local save directory. In incremental
 * mode it skips files that are not newer than local copies. Stop disposes the timer and clears it,
 * which is also how a walk already in progress learns to stop. A lock keeps overlapping timer
 * ticks from walking at the same time, and any failure in a walk is logged as a warning to the
 * summary.
 */
namespace NorroRio.ProjectARC.Operation
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Linq;
  using System.Net;
  using System.Text;
  using System.Threading;
  using NorroRio.ProjectARC;
  using NorroRio.ProjectARC.Operation.Properties;

  /// <summary>
  /// データ収集管理クラスを定義します。
  /// </summary>
  public class AutoCollectionManager : IDisposable
  {
    #region フィールド

    /// <summary>
    /// データ収集管理のインスタンスを取得します。
    /// シングルトン動作を保証します。
    /// </summary>
    private static readonly AutoCollectionManager _instance = new AutoCollectionManager();

    #endregion

    #region プロパティ

    /// <summary>
    /// データ収集管理のインスタンスを取得します。
    /// シングルトン動作を保証します。
    /// </summary>
    public static AutoCollectionManager Instance
    {
      get
      {
        return _instance;
      }
    }

    #endregion

    #region インスタンスプロパティ

    /// <summary>
    /// データ収集の実行状況を取得します。
    /// </summary>
    public bool IsRunning
    {
      get
      {
        // The timer field doubles as the running flag, so Stop must clear it for this to turn
        // false.
        return timer != null;
      }
    }

    #endregion

    #region インスタンスメソッド

    /// <summary>
    /// データ収集管理のインスタンスを初期化します。
    /// </summary>
    private AutoCollectionManager() { }

    /// <summary>
    /// データ収集を開始します。
    /// </summary>
    /// <param name="config">データ収集に必要な設定情報。</param>
    public void Start(AutoCollectionConfig config)
    {
      if (!IsRunning)
      {
        // A due time of 0 makes the first collection run at once, then it repeats every interval.
        // Calling Start again while running keeps the old timer and its config.
        timer = new Timer(GetCollection, config, 0, config.IntervalType.GetMilisecond());
        SummaryManager.Instance.AddRecord(EventType.通知_Info, Classification.情報_Information, string.Empty, Definition.SuccessStartMessageFormat);
      }
    }

    /// <summary>
    /// データ収集を停止します。
    /// </summary>
    public void Stop()
    {
      if (IsRunning)
      {
        // Callbacks are halted before disposal. Clearing the field afterwards is what makes a walk
        // already in progress return at its next entry.
        timer.Change(Timeout.Infinite, Timeout.Infinite);
        timer.Dispose();
        SummaryManager.Instance.AddRecord(EventType.通知_Info, Classification.情報_Information, string.Empty, Definition.SuccessStopMessageFormat);
        timer = null;
      }
    }

    /// <summary>
    /// データの収集を行います。
    /// </summary>
    private void GetCollection(object autoCollectionConfig)
    {
      AutoCollectionConfig config = autoCollectionConfig as AutoCollectionConfig;
      if (config != null)
      {
        // Timer callbacks run on pool threads and can overlap when one walk outlasts the interval.
        // A later tick blocks here until the earlier one finishes, so ticks queue up rather than
        // being skipped.
        Monitor.Enter(collectionLock);
        try
        {
          string ftpTarget = string.IsNullOrEmpty(config.FTPRootDirectory) ? string.Format("ftp://{0}/", config.FTPAddress) : string.Format("ftp://{0}/{1}/", config.FTPAddress, config.FTPRootDirectory);

          GetCollectionAll(config, config.SaveDirectory, ftpTarget);
        }
        catch (Exception ex)
        {
          // Line breaks are flattened so the summary record stays on one line. The exception is
          // not rethrown, so the timer keeps firing.
          string message = string.Format(Definition.AccrualMessageFormat, ex.Message.Replace(Environment.NewLine, " "));
          SummaryManager.Instance.AddRecord(EventType.警告_Warning, Classification.情報_Information, string.Empty, message);
        }
        finally
        {
          Monitor.Exit(collectionLock);
        }
      }
    }

    /// <summary>
    /// 指定されたディレクトリ以下のデータの収集を行います。
    /// </summary>
    private void GetCollectionAll(AutoCollectionConfig autoCollectionConfig, string saveDirectory, string targetUri)
    {
      // The long (LIST) and bare-name (NLST) listings are paired by index below, which relies on
      // the server returning the same entries in the same order for both.
      IEnumerable<string> detailList = GetCollectionList(autoCollectionConfig, targetUri, true);
      IEnumerable<string> targetList = GetCollectionList(autoCollectionConfig, targetUri, false);

      for (int index = 0; index < detailList.Count(); index++)
      {
        // Lets Stop end a running walk between entries instead of waiting for the whole tree.
        if (!IsRunning)
        {
          return;
        }

        string detail = detailList.ElementAt(index);
        string target = targetList.ElementAt(index);

        // Rejects names that would resolve outside the save directory. Entries such as "." or ".."
        // resolve to the directory itself or above it and are skipped too.
        if (!IsWithinDirectory(saveDirectory, Path.Combine(saveDirectory, target)))
        {
          continue;
        }

        // An entry whose long listing contains the directory marker is treated as a folder and
        // walked recursively.
        if (detail.Contains(Definition.FTPDirName))
        {
          string nextDirectoty = Path.Combine(saveDirectory, target);
          GetCollectionAll(autoCollectionConfig, nextDirectoty, Path.Combine(targetUri, target));
          // The folder is created after recursing, so an empty remote folder still gets a local
          // one.
          if (!Directory.Exists(nextDirectoty))
          {
            Directory.CreateDirectory(nextDirectoty);
          }
        }
        else if(autoCollectionConfig.AcquisitionCondition != AcquisitionCondition.Increase || ValidateTargetFile(detail, saveDirectory, target))
        {
          DownloadTargetFile(autoCollectionConfig, targetUri, saveDirectory, target);
        }
      }
    }

    /// <summary>
    /// 指定されたパスが基準ディレクトリの配下にあるかどうかを確認します。
    /// </summary>
    private static bool IsWithinDirectory(string baseDirectory, string path)
    {
      // The trailing separator stops a sibling such as "C:\data2" from matching base "C:\data". An
      // empty base means the current directory.
      string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseDirectory) ? "." : baseDirectory)
        .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
      string fullPath = Path.GetFullPath(path);
      // The comparison ignores case.
      return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// データ収集対象の一覧を取得します。
    /// </summary>
    private IEnumerable<string> GetCollectionList(AutoCollectionConfig autoCollectionConfig, string targetUri, bool isDetail)
    {
      Uri targetUriObj = new Uri(targetUri);
      FtpWebRequest request = WebRequest.Create(targetUriObj) as FtpWebRequest;
      if (request != null)
      {
        request.Credentials = new NetworkCredential(autoCollectionConfig.UserName, autoCollectionConfig.Password);
        // LIST returns detail lines used for the folder and timestamp checks, and NLST returns the
        // bare names used for paths.
        request.Method = isDetail ? "LIST" : "NLST";
        request.KeepAlive = false;
        request.UseBinary = false;
        request.UsePassive = false;

        try
        {
          using (WebResponse response = request.GetResponse())
          {
            using (StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding(Definition.EncodeShiftJIS)))
            {
              string data = sr.ReadToEnd();
              // Splitting on both '\r' and '\n' leaves empty pieces between them, and those pieces
              // are filtered out when the list is returned.
              string[] list = data.Split("\r\n".ToCharArray());

              // Pauses 150 ms after each listing, spacing out requests to the server.
              Thread.Sleep(150);

              return list.Where(item => !string.IsNullOrEmpty(item));
            }
          }
        }
        catch (WebException ex)
        {
          // Protocol errors, such as a missing or forbidden directory, are rewrapped with a
          // resource message. Other failures propagate unchanged to GetCollection, which logs
          // them.
          if (ex.Status == WebExceptionStatus.ProtocolError)
          {
            throw new WebException(Resources.Summray_Error_FtpDirAccess, ex);
          }
          else
          {
            throw;
          }
        }
      }
      else
      {
        throw new InvalidOperationException(Resources.Summary_Error_FtpWebRequest);
      }
    }

    /// <summary>
    /// 指定されたファイルが保存済みのファイルより新しいかどうかを確認します。
    /// </summary>
    private bool ValidateTargetFile(string detailInfo, string saveDirectory, string fileName)
    {
      bool isValid = false;

      // With no local folder yet there is nothing to compare against, so the file counts as new.
      if (Directory.Exists(saveDirectory))
      {
        string[] splitedDetailInfo = detailInfo.Split(Definition.SpaceChar);
        IEnumerable<string> validDetailInfo = splitedDetailInfo.Where(item => !string.IsNullOrWhiteSpace(item));
        // The first two non-blank tokens of the detail line are joined and parsed as the remote
        // timestamp. If parsing fails, isValid stays false and the file is not downloaded.
        string targetTime = validDetailInfo.ElementAt(0) + validDetailInfo.ElementAt(1);

        DateTime time = DateTime.MinValue;
        if (DateTime.TryParseExact(targetTime, Definition.FTPTimeFormat, System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat, System.Globalization.DateTimeStyles.AssumeLocal, out time))
        {
          // 拡張子を除いたファイル名で比較する。
          string targetName = Path.GetFileNameWithoutExtension(fileName);

          string[] fileNames = Directory.GetFiles(saveDirectory, Definition.WildCard, SearchOption.TopDirectoryOnly);
          // Local files are matched by substring of the name without extension, so suffixed copies
          // such as sequence-numbered ones also count.
          IEnumerable<string> targets = fileNames.Where(item => item.Contains(targetName));
          if (targets.Count() > 0)
          {
            foreach (string target in targets)
            {
              DateTime lastWriteTime = Directory.GetLastWriteTime(target);
              // The file counts as new if it is newer than at least one matching local file. With
              // no match at all, it is always new.
              isValid = time > lastWriteTime;
              if (isValid)
              {
                break;
              }
            }
          }
          else
          {
            isValid = true;
          }
        }
      }
      else
      {
        isValid = true;
      }

      return isValid;
    }

    /// <summary>
    /// ファイルを収集します。
    /// </summary>
    private void DownloadTargetFile(AutoCollectionConfig autoCollectionConfig, string targetUri, string saveDirectory, string targetFileName)
    {
      // The remote file URI is built with Path.Combine, the same way nested folder URIs are built
      // in GetCollectionAll.
      Uri targetUriObj = new Uri(Path.Combine(targetUri, targetFileName));
      FtpWebRequest request = WebRequest.Create(targetUriObj) as FtpWebRequest;
      if (request != null)
      {
        request.Credentials = new NetworkCredential(autoCollectionConfig.UserName, autoCollectionConfig.Password);
        request.Method = "RETR";
        request.KeepAlive = false;
        request.UseBinary = false;
        request.UsePassive = false;

        using (WebResponse response = request.GetResponse())
        {
          using (Stream reader = response.GetResponseStream())
          {
            if (!Directory.Exists(saveDirectory))
            {
              Directory.CreateDirectory(saveDirectory);
            }

            // The output name is decided after the folder exists, because the sequence-number scan
            // lists that folder.
            string outputFileName = GetOutputFileName(autoCollectionConfig, targetFileName, saveDirectory);
            string outputFilePath = Path.Combine(saveDirectory, outputFileName);

            // FileMode.Create overwrites any existing file with the same output name, which is the
            // case when no suffix is added.
            using (FileStream writer = new FileStream(outputFilePath, FileMode.Create, FileAccess.Write))
            {
              reader.CopyTo(writer);
            }

            Thread.Sleep(150);
          }
        }
      }
      else
      {
        throw new InvalidOperationException(Resources.Summary_Error_FtpWebRequest);
      }
    }

    /// <summary>
    /// 出力ファイル名を取得します。
    /// </summary>
    private string GetOutputFileName(AutoCollectionConfig autoCollectionConfig, string targetFileName, string saveDirectory)
    {
      string outputFileName = targetFileName;

      if (autoCollectionConfig.SaveCondition == SaveCondition.AddSuffix)
      {
        string name = Path.GetFileNameWithoutExtension(targetFileName);
        string extension = Path.GetExtension(targetFileName);

        switch (autoCollectionConfig.SuffixType)
        {
          case CollectionSuffixType.SequenceNumber:
            int sequenceNumber = GetSequenceNumber(saveDirectory, name);
            outputFileName = string.Format(Definition.SequenceNumberFileFormat, name, sequenceNumber.ToString(), extension);
            break;
          case CollectionSuffixType.DateTimeMinute:
            outputFileName = string.Format(Definition.DateTimeFileFormat, name, DateTime.Now.ToString(Definition.DateTimeMinuteFormat), extension);
            break;
          case CollectionSuffixType.DateTimeHour:
            outputFileName = string.Format(Definition.DateTimeFileFormat, name, DateTime.Now.ToString(Definition.DateTimeHourFormat), extension);
            break;
          case CollectionSuffixType.DateTimeDay:
            outputFileName = string.Format(Definition.DateTimeFileFormat, name, DateTime.Now.ToString(Definition.DateTimeDayFormat), extension);
            break;
          case CollectionSuffixType.DateTimeMonth:
            outputFileName = string.Format(Definition.DateTimeFileFormat, name, DateTime.Now.ToString(Definition.DateTimeMonthFormat), extension);
            break;
          default:
            // Any suffix type without a case fails the download. GetCollection then logs that
            // failure as a warning.
            throw new Exception();
        }
      }

      return outputFileName;
    }

    /// <summary>
    /// 採番された値を取得します。
    /// </summary>
    private int GetSequenceNumber(string saveDirectory, string searchName)
    {
      int sequenceNumber = 1;
      string[] fileNames = Directory.GetFiles(saveDirectory, Definition.WildCard, SearchOption.TopDirectoryOnly);

      // Files are matched by substring as in ValidateTargetFile. The result is one more than the
      // largest numeric last segment after splitting on Definition.UnderBarChar.
      IEnumerable<string> fileList = fileNames.Where(item => item.Contains(searchName));
      if (fileList.Count() > 0)
      {
        foreach (string file in fileList)
        {
          string name = Path.GetFileNameWithoutExtension(file);
          string[] splitName = name.Split(Definition.UnderBarChar);

          int number = 0;
          // For example, if the matching files end in segments parsing as 1 and 3, the result is
          // 4. Files whose last segment is not a number are ignored, and with none the result
          // stays 1.
          if (int.TryParse(splitName.ElementAt(splitName.Count() - 1), out number))
          {
            sequenceNumber = number + 1 > sequenceNumber ? (number + 1) : sequenceNumber;
          }
        }
      }

      return sequenceNumber;
    }

    /// <summary>
    /// アプリケーションで使用しているすべてのリソースを破棄します。
    /// </summary>
    public void Dispose()
    {
      // Disposing only stops collection. The singleton instance itself remains usable, and a later
      // Start creates a new timer.
      Stop();
    }

    #endregion

    #region フィールド

    /// <summary>
    /// データ収集で使用するタイマーのインスタンス。
    /// </summary>
    private Timer timer;

    /// <summary>
    /// データ収集を 1 つずつ実行するためのロック。
    /// </summary>
    private readonly object collectionLock = new object();

    #endregion
  }
}
