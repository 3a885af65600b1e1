/*
 * Pairs an alarm parameter description with an alarm type, both fixed once through the
 * constructor.
 */
using System;


using NorroRio.Communication;

using NorroRio.ProjectARC.Recorder.Recording;

namespace NorroRio.ProjectARC.Recorder
{
    public class EntryDataAlarmMember
    {
        public AlarmParameterInfo ParameterInfo { get; private set; }
        public AlarmType Type { get; private set; }

        public EntryDataAlarmMember(AlarmParameterInfo parameterInfo, AlarmType type)
        {
            ParameterInfo = parameterInfo;
            Type = type;
        }
    }
}
