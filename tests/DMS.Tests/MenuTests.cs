using System.Collections.Generic;
using DMS.Module;
using PELRIMEX.PelteLor.Menus.ViewModels;
using Xunit;

namespace DMS.Tests
{
    /// <summary>
    /// The menu's half of a button click: ToolMenuViewModel.Post_MenuButtonClick, which every
    /// button click ends in, through the mediator to the colleague registered for the button's
    /// mode. The buttons themselves (BaseButtonViewModel sets an ImageSource when built) and the
    /// menu tabs (BaseMenuViewModel builds a ToolCaptionViewModel collection) need WPF to load.
    /// </summary>
    public class MenuTests
    {
        const int NewMode = 0x0FA00101;
        const int LockMode = 0x0FA00104;

        class TestMediator : Mediator { }

        class Receiver : Colleague
        {
            public readonly List<(int, object)> Got = new List<(int, object)>();
            public Receiver(IMediator mediator, int mode) : base(mediator) { Mode = mode; mediator.Registor(this); }
            public override void ReceiveMessage(int mode, object data) { Got.Add((mode, data)); }
        }

        readonly TestMediator mediator = new TestMediator();
        readonly ToolMenuViewModel menu = new ToolMenuViewModel();

        [Fact]
        public void Click_reaches_the_colleague_of_the_button_mode_after_the_menu_hears_of_it()
        {
            var button = new BaseViewModel(mediator) { Mode = NewMode, Name = "Splice_Menu_New", IsSwitch = true };
            var handler = new Receiver(mediator, NewMode);
            var other = new Receiver(mediator, LockMode);
            var heard = new List<string>();
            menu.MenuButton_Clicked += (sender, btnvm) => heard.Add(btnvm.Name + " " + handler.Got.Count);

            menu.Post_MenuButtonClick(button);

            Assert.Equal(new[] { "Splice_Menu_New 0" }, heard);
            Assert.Equal(new[] { (NewMode, (object)true) }, handler.Got);
            Assert.Empty(other.Got);
        }

        [Fact]
        public void Check_button_sends_its_selection_rather_than_its_switch()
        {
            var button = new BaseViewModel(mediator) { Mode = LockMode, Name = "Splice_Menu_Lock", IsUseCheck = true, IsSelected = true };
            var handler = new Receiver(mediator, LockMode);

            menu.Post_MenuButtonClick(button);

            Assert.Equal(new[] { (LockMode, (object)true) }, handler.Got);
        }

        class Subject : IBaseSubjectModel
        {
            public readonly List<(int, object)> Got = new List<(int, object)>();
            public string Address { get; set; }
            public int Port { get; set; }
            public event SubjectEventHandler ObserverEvent { add { } remove { } }
            public void Notify(int mode, object data) { Got.Add((mode, data)); }
        }

        [Fact]
        public void Cloud_button_goes_to_the_subject_and_not_to_the_mediator()
        {
            var button = new BaseViewModel(mediator) { Mode = NewMode, Name = "Splice_Menu_Cloud", IsSwitch = true };
            var handler = new Receiver(mediator, NewMode);
            var subject = new Subject();
            IOverallCloud.Instance.InitSubject(subject);
            try
            {
                menu.Post_MenuButtonClick(button);
            }
            finally
            {
                IOverallCloud.Instance.InitSubject(null);
            }

            Assert.Empty(handler.Got);
            Assert.Equal(new[] { (NewMode, (object)false) }, subject.Got);
        }

        [Fact]
        public void Rolling_text_scales_its_main_size_with_the_wall()
        {
            var roll = new RollString();
            roll.PicMainWidth = 1920;
            roll.PicMainHeight = 1080;
            var changed = new List<string>();
            roll.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            roll.ScaleFactor = 0.5;

            Assert.Equal((960.0, 540.0), (roll.PicMainWidth, roll.PicMainHeight));
            Assert.Equal(new[] { "ScaleFactor", "PicMainWidth", "PicMainHeight" }, changed);
        }
    }
}
