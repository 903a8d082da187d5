/*
 * Checks UUIDTool's three answers: GetADID's fixed string, a GetUUID value that parses as a
 * hyphenated GUID, and build 1.0.0.
 */
using System;
using Xunit;

public class UUIDToolTests
{
    [Fact]
    public void AnswersThePlayersNativeStrings()
    {
        Assert.Equal("00000000-0000-0000-0000-000000000000", UUIDTool.GetADID());
        Assert.True(Guid.TryParseExact(UUIDTool.GetUUID(), "D", out _), UUIDTool.GetUUID());
        Assert.Equal("1.0.0", UUIDTool.GetIosBuild());
    }
}
