using System.Collections.Generic;
using DMS.Module;
using Xunit;

namespace DMS.Tests
{
    public class MediatorTests
    {
        class TestMediator : Mediator { }

        class Receiver : Colleague
        {
            public readonly List<(int, object)> Got = new List<(int, object)>();
            public Receiver(IMediator mediator, int mode) : base(mediator) { Mode = mode; mediator.Registor(this); }
            public override void ReceiveMessage(int mode, object data) { Got.Add((mode, data)); }
        }

        [Fact]
        public void Message_reaches_only_the_colleague_registered_for_its_mode()
        {
            var mediator = new TestMediator();
            var wall = new Receiver(mediator, 0x0F800000);
            var store = new Receiver(mediator, 0x0F200000);

            mediator.TargetColleagueReceive(0x0F800000, 0x0F800001, "open");
            mediator.SendMessage(0x0F200000, "save");

            Assert.Equal(new[] { (0x0F800001, (object)"open") }, wall.Got);
            Assert.Equal(new[] { (0x0F200000, (object)"save") }, store.Got);
        }

        [Fact]
        public void Message_for_an_unregistered_colleague_is_dropped()
        {
            var mediator = new TestMediator();
            var wall = new Receiver(mediator, 0x0F800000);
            mediator.UnRegistor(wall);

            mediator.TargetColleagueReceive(0x0F800000, 0x0F800001, "open");
            mediator.TargetColleagueReceive(0x0F100000, 0x0F100001, "nobody");

            Assert.Empty(wall.Got);
        }
    }
}
