using System.Collections.Generic;
using BelvaTra.UI;
using Xunit;

namespace Zenterix.Tests
{
    public class BelvaTraUiTests
    {
        private class NameVM : ViewModelBase
        {
            private string _name;
            public string Name
            {
                get { return _name; }
                set { SetProperty(ref _name, value); }
            }

            private int _count;
            public int Count
            {
                get { return _count; }
                set { Set(nameof(Count), ref _count, value); }
            }
        }

        [Fact]
        public void PropertyChangeIsRaisedOnceAndNotForAnEqualValue()
        {
            var vm = new NameVM();
            var raised = new List<string>();
            vm.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            vm.Name = "a";
            vm.Name = "a";
            vm.Count = 3;
            vm.Count = 3;

            Assert.Equal(new[] { "Name", "Count" }, raised);
            Assert.Equal("a", vm.Name);
            Assert.Equal(3, vm.Count);
        }

        [Fact]
        public void DelegateCommandRunsItsActionOnlyWhenItCanExecute()
        {
            object received = null;
            bool allowed = false;
            var command = new DelegateCommand(p => received = p, p => allowed);

            Assert.False(command.CanExecute("x"));
            command.Execute("x");
            Assert.Null(received);

            allowed = true;
            Assert.True(command.CanExecute("x"));
            command.Execute("x");
            Assert.Equal("x", received);
        }
    }
}
