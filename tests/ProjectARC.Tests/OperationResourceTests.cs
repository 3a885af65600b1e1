using NorroRio.ProjectARC.Operation;
using Xunit;

namespace ProjectARC.Tests
{
    public class OperationResourceTests
    {
        [Fact]
        public void CollectionIntervalHasItsJapaneseNameAndSpan()
        {
            Assert.Equal("1時間", IntervalType.Interval_1Hour.GetDisplayName());
            Assert.Equal(3600000, IntervalType.Interval_1Hour.GetMilisecond());
        }
    }
}
