/*
 * Tests the console tic-tac-toe game end to end by running the built program, typing a scripted
 * key sequence into it and asserting on substrings of everything it printed. Play drives the
 * process and returns the transcript, and Count tallies literal occurrences so a test can require
 * a message an exact number of times.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Xunit;

namespace XOProgram.Tests
{
    public class GameTests
    {
        /// <summary>
        /// Alternating X and O from X, these nine moves fill the board as X O X / X O O / O X X,
        /// which has no row, column or diagonal of three.
        /// </summary>
        const string Draw = "0 0\n0 1\n0 2\n1 1\n1 0\n1 2\n2 1\n2 0\n2 2\n";
        const string Thanks = "Thanks for playing the game. Press enter to exit.";

        /// <summary>
        /// Runs the built game under a pseudo-terminal (Console.ReadKey needs one), types the keys
        /// and returns what it printed. Standard input stays open, so the game must end by itself.
        /// </summary>
        static string Play(string keys)
        {
            // script gives the game a pseudo-terminal; -q keeps it quiet, -e passes on the child's
            // exit code, -c runs the command, and /dev/null discards the typescript.
            var start = new ProcessStartInfo("script", new[] { "-qec", "dotnet XOProgram.dll", "/dev/null" })
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            using (Process game = Process.Start(start))
            {
                // Output is read asynchronously before any input is written, so a full output pipe
                // cannot stall the game while the test waits.
                var output = game.StandardOutput.ReadToEndAsync();
                game.StandardInput.Write(keys);
                game.StandardInput.Flush();
                bool ended = game.WaitForExit(30000);
                if (!ended)
                {
                    // Kill(true) ends the whole process tree, including the game under script.
                    game.Kill(true);
                }
                Assert.True(ended, "The game did not end:\n" + output.Result);
                // The terminal ends lines with \r\n; dropping \r lets expected strings use \n
                // alone.
                return output.Result.Replace("\r", "");
            }
        }

        static int Count(string text, string part)
        {
            // Escaping makes part a literal pattern, so non-overlapping occurrences are counted.
            return Regex.Matches(text, Regex.Escape(part)).Count;
        }

        [Fact]
        public void StartsAndXWinsOnARow()
        {
            string output = Play("Ann\nBob\n0 0\n1 0\n0 1\n1 1\n0 2\nn\n");

            Assert.Contains(" |___/ ", output);
            Assert.Contains("Enter Player X name: \nAnn\nEnter Player O name: \nBob\n", output);
            Assert.Contains("Ann wins!\n   0 1 2\n0  X X X \n1  O O - \n2  - - - \nPlay again? (y/n) n\n" + Thanks, output);
            Assert.DoesNotContain("Bob wins!", output);
        }

        [Theory]
        [InlineData("0 0\n0 2\n1 1\n2 2\n2 1\n1 2\n", "Bob wins!\n   0 1 2\n0  X - O \n1  - X O \n2  - X O \n")]
        [InlineData("0 0\n0 1\n1 1\n0 2\n2 2\n", "Ann wins!\n   0 1 2\n0  X O O \n1  - X - \n2  - - X \n")]
        [InlineData("0 2\n0 0\n1 1\n0 1\n2 0\n", "Ann wins!\n   0 1 2\n0  O O X \n1  - X - \n2  X - - \n")]
        public void WinsOnAColumnAndBothDiagonals(string moves, string end)
        {
            string output = Play("Ann\nBob\n" + moves + "n\n");

            Assert.Contains(end + "Play again?", output);
            Assert.Equal(1, Count(output, " wins!"));
        }

        [Fact]
        public void NineMovesWithNoLineAreADraw()
        {
            string output = Play("Ann\nBob\n" + Draw + "n\n");

            Assert.Contains("\n0  X O X \n1  X O O \n2  O X X \nDraw!\nPlay again?", output);
            Assert.DoesNotContain("wins!", output);
        }

        [Fact]
        public void MalformedMovesAndTakenCellsAreAskedForAgain()
        {
            // "1  2", " 1 2", "3 0", "a b" and the empty line are five malformed moves; the
            // repeated "0 0" hits a taken cell, so Draw's first move is skipped.
            string output = Play("Ann\nBob\n1  2\n 1 2\n3 0\na b\n\n0 0\n0 0\n" + Draw.Substring(4) + "n\n");

            Assert.Equal(5, Count(output, "Please enter 0 1 2 as row || and 0 1 2 as column followed by a space"));
            Assert.Contains("0 0\nInvalid move. Cell is already occupied.\n\n   0 1 2\n0  X - - \n1  - - - \n2  - - - \nBob, enter your move", output);
            Assert.Contains("\n0  X O X \n1  X O O \n2  O X X \nDraw!", output);
        }

        [Fact]
        public void YStartsANewRoundAndAnyOtherKeyEnds()
        {
            // "y" has no newline after it because the answer is a single key press; the next name
            // follows at once.
            string output = Play("Ann\nBob\n" + Draw + "y" + "Cy\nDi\n0 0\n1 0\n0 1\n1 1\n0 2\nq\n");

            Assert.Contains("Play again? (y/n) yEnter Player X name: \nCy\nEnter Player O name: \nDi\n\n   0 1 2\n0  - - - \n1  - - - \n2  - - - \nCy, enter your move", output);
            Assert.Contains("Cy wins!", output);
            Assert.Contains("Play again? (y/n) q\n" + Thanks, output);
            Assert.Equal(1, Count(output, Thanks));
        }
    }
}
