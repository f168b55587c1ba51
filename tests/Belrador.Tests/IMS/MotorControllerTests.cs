/*
 * Checks the motor controller model's serial protocol. It covers how a command is framed into
 * bytes and how a multi-line reply is parsed into position, inputs and motion flags. Framing and
 * parsing both depend on the instrument type given to the model. A reply line the model cannot
 * parse lands in BadMessages instead of setting a property.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Belrador.IMS.Enums;
using Belrador.IMS.Models;
using Xunit;

namespace Belrador.Tests.IMS
{
    public class MotorControllerTests
    {
        [Fact]
        public void AMotorCommandIsFramedWithItsValueChecksumAndCR()
        {
            var buffer = new IMSModel_New(InstrumentType.XYRobot20w42t15).ConvertToBuffer(IMSCommands.MA, "4000");

            Assert.Equal("MA 4000", Encoding.ASCII.GetString(buffer, 0, 7));
            // The checksum byte brings the byte total to a multiple of 256: the text "MA 4000"
            // sums to 370, and 370 + 0x8E (142) = 512. CR (0x0D) ends the frame.
            Assert.Equal(new byte[] { 0x8E, 0x0D }, buffer.Skip(7).ToArray());
        }

        [Fact]
        public void StatusReplyGivesPositionInputsMovingAndStalled()
        {
            var model = new IMSModel_New(InstrumentType.XYRobot20w42t15);
            var raised = new List<string>();
            model.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            // The echoed command line and the closing > prompt must not count as bad messages. I5
            // keeps its raw text, while I2 and I11 read 1 as true and 0 as false.
            model.Process("EX M1\r\nP:-2516\r\nI2:1\r\nI5:812\r\nI11:0\r\nMV:1\r\nST:1\r\n>");

            Assert.Equal("-2516", model.P);
            Assert.True(model.I2);
            Assert.False(model.I11);
            Assert.Equal("812", model.I5);
            Assert.True(model.IsMoving);
            Assert.True(model.IsStalled);
            Assert.Contains("IsMoving", raised);
            Assert.Contains("IsStalled", raised);
            Assert.Empty(model.BadMessages);
        }

        [Theory]
        [InlineData(InstrumentType.E7410, "P:1234;", "1234", 0)]
        [InlineData(InstrumentType.XYRobot20w42t15, "P:1234;", null, 1)]
        [InlineData(InstrumentType.XYRobot20w42t15, "P:?12x", null, 1)]
        public void ValuesEndAtTheSemicolonOnlyForTheE7410(InstrumentType type, string reply, string position, int badMessages)
        {
            var model = new IMSModel_New(type);

            model.Process(reply + "\r\n");

            Assert.Equal(position, model.P);
            Assert.Equal(badMessages, model.BadMessages.Count);
        }

        [Theory]
        [InlineData(IMSCommands.S, new byte[] { 0x53, 0xAD, 0x0D })]
        [InlineData(IMSCommands.StopMovement, new byte[] { 5 })]
        public void StatusQueryAndStopHaveTheirOwnFrames(IMSCommands command, byte[] expected)
        {
            Assert.Equal(expected, new IMSModel_New(InstrumentType.XYRobot20w42t15).ConvertToBuffer(command, "1"));
        }
    }
}
