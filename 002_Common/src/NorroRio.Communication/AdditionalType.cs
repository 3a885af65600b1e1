/*
 * Extends CommandCode with an integer priority that is set once by the constructor and cannot be
 * changed from outside afterward.
 */
using NorroRio.Communication;
using NorroRio.ProjectARC.Configure;
using NorroRio.ProjectARC.Configure.ConfigDataSet;

namespace NorroRio.Communication
{
    public class PriorityCommandCode : CommandCode
    {
        public int Priority { get; private set; }

        public PriorityCommandCode(int referenceCode, byte[] data, int priority)
            : base(referenceCode, data)
        {
            Priority = priority;
        }
    }
}
