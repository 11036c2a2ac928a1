/*
 * Runs a two-player noughts-and-crosses game at the console, with both players typing moves on one
 * keyboard. Main prints a banner and hands off to XOGame, which keeps all game state in locals:
 * the 3x3 char board, the turn counter and the current mark. Each loop pass redraws the board,
 * reads one validated move, places the mark, and either declares a win or passes the turn. After a
 * win or a full board, the final board is shown, and a replay starts a fresh XOGame call with new
 * names and an empty board.
 */
using System;

namespace XOProgram
{
    class Program
    {
        static void Main(string[] args)
        {
            
            // Prints a fixed multi-line banner before the first game.
            Console.WriteLine("  _   _     _                                    _                     _          _   _               _               _ \r\n | | | |   (_)                                  (_)                   | |        | | | |          _  | |             | |\r\n | |_| |__  _ ___    __ _  __ _ _ __ ___   ___   _ ___    ___ ___   __| | ___  __| | | |__  _   _(_) | |_   ___    __| |\r\n | __| '_ \\| / __|  / _` |/ _` | '_ ` _ \\ / _ \\ | / __|  / __/ _ \\ / _` |/ _ \\/ _` | | '_ \\| | | |   | __| / _ \\  / _` |\r\n | |_| | | | \\__ \\ | (_| | (_| | | | | | |  __/ | \\__ \\ | (_| (_) | (_| |  __/ (_| | | |_) | |_| |_  | |_ |  __/ | (_| |\r\n  \\__|_| |_|_|___/  \\__, |\\__,_|_| |_| |_|\\___| |_|___/  \\___\\___/ \\__,_|\\___|\\__,_| |_.__/ \\__, (_)  \\__| \\___|  \\__,_|\r\n                     __/ |                                                                   __/ |                      \r\n                    |___/                                                                   |___/                       ");
            XOGame();
        }


        static void XOGame()
        {
            Console.WriteLine("Enter Player X name: ");
            string playerX = Console.ReadLine();
            Console.WriteLine("Enter Player O name: ");
            string playerO = Console.ReadLine();
            char[,] board = new char[3, 3];
            // Advances only after a successful non-winning placement, so a value of 10 means nine
            // marks are down and the board is full.
            int turn = 1;
            char currentPlayer = 'X';
            bool gameEnded = false;

            // Initialize the board with '-'
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    board[i, j] = '-';
                }
            }

            while (!gameEnded && turn <= 9)
            {
                Console.WriteLine("\n   0 1 2");
                for (int i = 0; i < 3; i++)
                {
                    Console.Write(i + "  ");
                    for (int j = 0; j < 3; j++)
                    {
                        Console.Write(board[i, j] + " ");
                    }
                    Console.WriteLine();
                }

                // Get the current player's name
                string name = (currentPlayer == 'X') ? playerX : playerO;
                Console.WriteLine(name + ", enter your move (row column):");
                string[] input;
                // Get the current player's move
                while (true)
                {
                    // Splitting on single spaces means "1 2" gives two parts but "1  2" gives
                    // three and is rejected. Only the exact strings 0, 1 and 2 pass, so the
                    // conversions below always succeed.
                    input = Console.ReadLine().Split(' ');
                    if (input.Length == 2 && (input[0] == "0" || input[0] == "1" || input[0] == "2") && (input[1] == "0" || input[1] == "1" || input[1] == "2"))
                    {
                        break;
                    }
                    else
                    {
                        Console.WriteLine("Please enter 0 1 2 as row || and 0 1 2 as column followed by a space");
                    }
                }
                int row = Convert.ToInt32(input[0]);
                int column = Convert.ToInt32(input[1]);

                if (row < 0 || row > 2 || column < 0 || column > 2)
                {
                    Console.WriteLine("Invalid move. Row and column must be between 0 and 2.");
                    continue;
                }

                // The continue restarts the outer loop without changing player or turn, so the
                // same player sees the board again and retries.
                if (board[row, column] != '-')
                {
                    Console.WriteLine("Invalid move. Cell is already occupied.");
                    continue;
                }
                // The screen is cleared only after a move is accepted, so messages about rejected
                // input stay visible until then.
                Console.Clear();
                // Update the board
                board[row, column] = currentPlayer;

                // Check for a win
                if ((board[row, 0] == currentPlayer && board[row, 1] == currentPlayer && board[row, 2] == currentPlayer) ||
                    (board[0, column] == currentPlayer && board[1, column] == currentPlayer && board[2, column] == currentPlayer) ||
                    (board[0, 0] == currentPlayer && board[1, 1] == currentPlayer && board[2, 2] == currentPlayer) ||
                    (board[0, 2] == currentPlayer && board[1, 1] == currentPlayer && board[2, 0] == currentPlayer))
                {
                    // Checking only the lines through the cell just played is enough, because any
                    // new three-in-a-row must contain it. The turn is not advanced here, and the
                    // loop exits through gameEnded.
                    Console.WriteLine(name + " wins!");
                    gameEnded = true;
                }
                else
                {
                    // Switch player turn
                    currentPlayer = (currentPlayer == 'X') ? 'O' : 'X';
                    turn++;
                }
            }

            Console.WriteLine("   0 1 2");
            for (int i = 0; i < 3; i++)
            {
                Console.Write(i + "  ");
                for (int j = 0; j < 3; j++)
                {
                    Console.Write(board[i, j] + " ");
                }
                Console.WriteLine();
            }

            // Reaching this point without a win means turn passed 9 and all cells are filled.
            if (!gameEnded)
            {
                Console.WriteLine("Draw!");
            }

            Console.Write("Play again? (y/n) ");
            // ReadKey returns on a single keypress without Enter, and any key other than y or Y
            // ends the program.
            char playAgain = Console.ReadKey().KeyChar;
            if (playAgain == 'y' || playAgain == 'Y')
            {
                // The replay is a recursive call, so the current call returns only after every
                // nested game has finished.
                XOGame();
            }
            else
            {
                Console.WriteLine("\nThanks for playing the game. Press enter to exit.");
                Console.ReadLine();
            }

        }
    }
    
} 
