using System;
using System.Runtime.InteropServices;
using Xunit;

namespace KeyboardMapping.Tests
{
    // The User32.dll stand-in holds one hook, so these tests share one class and run one at a time.
    public class KeyboardInputTests
    {
        const int RightAlt = 165;
        const int Ctrl = 162;
        const int A = 65;

        [DllImport("User32.dll")]
        static extern IntPtr KeyDown(int vkCode);

        [DllImport("User32.dll")]
        static extern IntPtr KeyUp(int vkCode);

        [Fact]
        public void RightAltThenALetterIsTakenOnce()
        {
            using (new KeyboardInput())
            {
                KeyDown(RightAlt);
                // A return of 1 means the key was taken and zero means it passes on. Only the
                // first A after Right Alt is taken.
                Assert.Equal((IntPtr)1, KeyDown(A));
                Assert.Equal(IntPtr.Zero, KeyDown(A));
            }
        }

        [Fact]
        public void ALetterAloneOrAfterCtrlPassesOn()
        {
            using (new KeyboardInput())
            {
                Assert.Equal(IntPtr.Zero, KeyDown(A));
                KeyDown(RightAlt);
                // With Ctrl held as well as Right Alt, the letter is not taken.
                KeyDown(Ctrl);
                Assert.Equal(IntPtr.Zero, KeyDown(A));
            }
        }

        [Fact]
        public void ReleasedRightAltOrCtrlNoLongerCounts()
        {
            using (new KeyboardInput())
            {
                KeyDown(RightAlt);
                KeyUp(RightAlt);
                Assert.Equal(IntPtr.Zero, KeyDown(A));
                // Ctrl pressed and released leaves no trace, so Right Alt then A is taken again.
                KeyDown(Ctrl);
                KeyUp(Ctrl);
                KeyDown(RightAlt);
                Assert.Equal((IntPtr)1, KeyDown(A));
            }
        }

        [Fact]
        public void AfterDisposeTheHookIsGone()
        {
            // Once disposed, Right Alt then A passes on.
            new KeyboardInput().Dispose();
            KeyDown(RightAlt);
            Assert.Equal(IntPtr.Zero, KeyDown(A));
        }
    }
}
