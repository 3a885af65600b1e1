/*
 * Defines the shape shared by command records, and the contract that a configurable device adds to
 * IDevice: getting its data set, checking model codes, optional print and CSV output, and reading
 * and writing flags.
 */
using System.Drawing.Printing;
using NorroRio.Communication;
using NorroRio.ProjectARC.Configure.ConfigDataSet;

namespace NorroRio.ProjectARC.Configure
{
    public interface ICommandRecord
    {
        IConfigDataCell Cell { get; }
        int ReferenceNo { get; set; }
        byte[] SendData { get; set; }
        byte[] ReceiveData { get; set; }
    }

    public interface IConfigure : IDevice
    {
        bool IsEnableConfigure { get; }

        ConfigDataSet.ConfigDataSet GetData();

        /// <summary>
        /// The model string is returned through the out parameter, alongside the bool result.
        /// </summary>
        bool ValidateModelBeforeComm(ICommunication com, byte slaveAddress, out string model);

        bool ValidateMatchModelCode(string model);

        bool ValidateReadableModelCode(string model);

        bool PrintConfigSupported { get; }
        PrintDocument GetPrintDocument(ConfigDataSet.ConfigDataSet dataSet);

        bool CsvOutputSupported { get; }
        string GetCsv(ConfigDataSet.ConfigDataSet dataSet);

        bool HasRunningParameter { get; }

        bool IsReading { get; set; }
        bool IsWriting { get; set; }

    }
}
