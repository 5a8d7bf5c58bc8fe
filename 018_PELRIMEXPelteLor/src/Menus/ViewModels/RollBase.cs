/*
 * Bindable option item for the splice-station lists, holding a name, display text, selection flag
 * and index, each raising a change notification when set. Setting Index also replaces Text with a
 * localized speed label from application resources. Any Text assigned earlier is therefore lost.
 */
using Caliburn.Micro;
using System;
using System.Windows;
using App = System.Windows.Application;

namespace PELRIMEX.PelteLor.Menus.ViewModels
{
    public class RollBase : PropertyChangedBase
    {
        private string name;

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                NotifyOfPropertyChange(() => Name);
            }
        }

        private string text;

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                NotifyOfPropertyChange(() => Text);
            }
        }

        private bool isSelected;

        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value;
            NotifyOfPropertyChange(() => IsSelected);
            }
        }


        private int index;

        public int Index
        {
            get { return index; }
            set
            {
                index = value;
                NotifyOfPropertyChange(() => Index);
                // Indexes 0 to 5 pick the matching speed label, while any other value, such as 7
                // or -1, falls back to the index 2 label. TryFindResource returns null for a
                // missing key, so Text can become null.
                if (Index == 0)
                {
                    Text = (string)App.Current.TryFindResource("Lang__Splice_Roll_Speed0");
                }
                else if (Index == 1)
                {
                    Text = (string)App.Current.TryFindResource("Lang__Splice_Roll_Speed1");
                }
                else if (Index == 2)
                {
                    Text = (string)App.Current.TryFindResource("Lang__Splice_Roll_Speed2");
                }
                else if (Index == 3)
                {
                    Text = (string)App.Current.TryFindResource("Lang__Splice_Roll_Speed3");
                }
                else if (Index == 4)
                {
                    Text = (string)App.Current.TryFindResource("Lang__Splice_Roll_Speed4");
                }
                else if (Index == 5)
                {
                    Text = (string)App.Current.TryFindResource("Lang__Splice_Roll_Speed5");
                }
                else
                {
                    Text = (string)App.Current.TryFindResource("Lang__Splice_Roll_Speed2");
                }
            }
        }
    }
}
