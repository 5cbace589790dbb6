/*
 * Drives the compiled Crypt program through a detached tmux session and checks what it draws.
 * Screen starts the session, sends keys or literal text, and polls captured pane text until an
 * expected string appears or about ten seconds pass. Each test builds its own Screen inside a
 * using block, so the session is killed even when an assertion fails. The tests cover menu
 * wrapping, encryption and decryption output, the instruction pages, and the input rules.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace Crypt.Tests
{
    // Runs the built program in a detached 80x30 tmux session, as a person would in a terminal.
    class Screen : IDisposable
    {
        /// <summary>
        /// A fresh GUID gives each Screen a distinct session name, so two Screens never address the
        /// same tmux session.
        /// </summary>
        readonly string session = "crypt" + Guid.NewGuid().ToString("N");

        public Screen()
        {
            // The fixed 80x30 size keeps the frame at the columns that Inside cuts out.
            Tmux("new-session", "-d", "-s", session, "-x", "80", "-y", "30",
                Path.Combine(AppContext.BaseDirectory, "Crypt"));
            // A failed wait kills the session before rethrowing, because the caller never receives
            // an object to dispose.
            try { WaitFor("Welcome to Biont Cipher"); }
            catch { Dispose(); throw; }
        }

        /// <summary>
        /// Arguments go to tmux as key names such as "Up" or "Enter"; Type's -l sends characters
        /// like "." or "-" literally instead.
        /// </summary>
        public void Keys(params string[] keys) => Tmux(["send-keys", "-t", session, .. keys]);

        public void Type(string text) => Tmux("send-keys", "-t", session, "-l", text);

        public string[] Rows() => Tmux("capture-pane", "-p", "-t", session).Split('\n');

        // The inside of the frame on one row, without the borders.
        public string Inside(int row) => Rows()[row].Substring(16, 39).Trim();

        /// <summary>
        /// has-session exits non-zero once the session is gone, which happens when the program
        /// exits.
        /// </summary>
        public bool Running() => Tmux("has-session", "-t", session) != null;

        /// <summary>
        /// A negative row searches the whole screen for the text; a given row must equal it exactly
        /// after trimming.
        /// </summary>
        public void WaitFor(string text, int row = -1) =>
            Assert.True(Until(() => row < 0 ? string.Join("\n", Rows()).Contains(text) : Inside(row) == text),
                "Screen never showed \"" + text + "\":\n" + string.Join("\n", Rows()));

        public static bool Until(Func<bool> condition)
        {
            // Polls every 100 ms; the last check after the deadline counts a change made during
            // the final sleep.
            for (var clock = Stopwatch.StartNew(); clock.Elapsed.TotalSeconds < 10; Thread.Sleep(100))
            {
                if (condition()) return true;
            }
            return condition();
        }

        // Gives what tmux printed, or null when it failed.
        static string Tmux(params string[] args)
        {
            var start = new ProcessStartInfo("tmux") { RedirectStandardOutput = true, RedirectStandardError = true };
            foreach (var arg in args) start.ArgumentList.Add(arg);
            using var process = Process.Start(start);
            // Stdout is read to the end before waiting, so a full pipe cannot stall tmux.
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return process.ExitCode == 0 ? output : null;
        }

        /// <summary>
        /// Killing a session that already ended only makes Tmux return null.
        /// </summary>
        public void Dispose() => Tmux("kill-session", "-t", session);
    }

    public class ProgramTests
    {
        [Fact]
        public void MenuShowsItsEntriesAndUpWrapsToExit()
        {
            using var screen = new Screen();
            foreach (var entry in new[] { "Encryption", "Decryption", "Instructions", "Exit" })
                screen.WaitFor(entry);

            screen.Keys("Up", "Enter");

            Assert.True(Screen.Until(() => !screen.Running()), "Enter on Exit did not end the process");
        }

        [Fact]
        public void EncryptionShowsEachResultAndPeriodReturns()
        {
            using var screen = new Screen();
            screen.Keys("Enter");
            screen.WaitFor("Word Encrypted:");

            screen.Type("abc XYZ 019");
            // Row 16 holds the output, and row 12 holds the input.
            screen.WaitFor("IMp mko 597", 16);

            screen.Type(".");
            screen.WaitFor("Welcome to Biont Cipher");
        }

        [Fact]
        public void DecryptionGivesBackTheWord()
        {
            using var screen = new Screen();
            screen.Keys("Down", "Enter");
            screen.WaitFor("Word Decrypted:");

            screen.Type("IMp mko 597");
            screen.WaitFor("abc XYZ 019", 16);
        }

        [Fact]
        public void InstructionsShowTwoPagesThenTheMenu()
        {
            using var screen = new Screen();
            screen.Keys("Down", "Down", "Enter");
            screen.WaitFor("For Encryption:");

            screen.Type("x");
            screen.WaitFor("For Decryption:");

            screen.Type("x");
            screen.WaitFor("Welcome to Biont Cipher");
        }

        [Fact]
        public void TypingRulesAndDownWrap()
        {
            using var screen = new Screen();
            screen.Keys("Enter");
            screen.WaitFor("Word Encrypted:");

            // A key outside the table is blanked and adds no output.
            screen.Type("ab!");
            // The pause lets the program handle "!" first, so the checks below see its effect.
            Thread.Sleep(500);
            screen.WaitFor("IM", 16);
            Assert.Equal(2, screen.Inside(12).Length);

            // The dash erases the last character on the input and output rows.
            screen.Type("-");
            screen.WaitFor("I", 16);
            Assert.Equal(1, screen.Inside(12).Length);

            // After 35 accepted characters the next one is not accepted.
            screen.Type(new string('a', 34) + "b");
            Thread.Sleep(500);
            screen.WaitFor(new string('I', 35), 16);

            // Down from Exit wraps to Encryption.
            screen.Type(".");
            screen.WaitFor("Welcome to Biont Cipher");
            // Up moves from Encryption to Exit, and Down then wraps back to Encryption.
            screen.Keys("Up", "Down", "Enter");
            screen.WaitFor("Biont Cipher: Encryption");
        }
    }
}
