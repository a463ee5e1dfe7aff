/*
 * Keeps a list of games by name: AddGame returns the existing entry for a name or creates and
 * stores a new one, but returns null instead when the name appears in the running assembly's file
 * name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PellaRen
{
    public class GamesManager
    {
        public Game ActiveGame;
        public List<Game> ListOfGame  = new List<Game>(0);

        public Game AddGame(String gameName)
        {
            String processName = System.IO.Path.GetFileName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // This is a case-insensitive substring test: file "App.exe" with name "app" returns
            // null, so nothing is added.
            if ( (processName.ToLower()).Contains(gameName.ToLower()))
            {
                return null;
            }

            Game gameToReturn = null;
            foreach (Game game in ListOfGame)
            {
                if (game.Name == gameName)
                {
                    gameToReturn = game;
                }
            }

            if (gameToReturn == null)
            {
                gameToReturn = new Game();
                gameToReturn.Name = gameName;
                gameToReturn.PresetID = -1;
                ListOfGame.Add(gameToReturn);
            }

            return gameToReturn;

        }
    }

    public class Game
    {
        public string Name;
        public int PresetID;
    }
}
