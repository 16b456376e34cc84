namespace Client_Server_Chat
{
    /// <summary>
    /// Chatbescheibungsnachrichten mit denen die Aktion clientseitig definiert wird
    /// </summary>
    class ClientChatMessages
    {
        
        public const string RequestConnect = "\u007Fclient_hallo";             //Verbindung zum Server 
        public const string RequestNews = "\u007Fclient_news";                //wurde vom Client nichts vom Server gesendet
        public const string RequestSend = "\u007Fclient_send";                //Nachricht soll an alle Clients gesendet werden
        public const string Disconnect = "\u007Fclient_bye";                     //Verbindung wird getrennt

        public const string RequestGame = "\u007Fclient_game";                    //Client möchte spielen

        public const string confirmGame = "\u007Fclient_gameOK";                     //Client ist mit Spiel einverstanden
        public const string denyGame = "\u007Fclient_gameDeny";                      //Client möchte nicht spielen

        

        public const string Gamerequestplayers = "\u007Fclient_Gamerequestplayers";             //Client fragt Serverseitig vorhandene Spieler ab

        public const string Gamelaycard = "\u007Fclient_Gamelaycard";                            //Spieler möchte Karte legen
        public const string Gamedrawcard = "\u007Fclient_Gamedrawcard";                           // und karte ziehen
        public const string requestcards = "\u007Fclient_requestcards";                          //fordert andere Karten an

        public const string Gameabort = "\u007Fclient_Gameabort";                                //Spieler möchte Spiel abbrechen
    }

    /// <summary>
    /// Chatbescheibungsnachrichten mit denen die Aktion serverseitig definiert wird
    /// </summary>
    class ServerChatMessages
    {
        public const string nonews = "\u007F---nonews---";                  //keine Neuigkeiten für Client
        public const string AcknowledgeOK = "\u007FServer_OK";           //Acknowledge bei Verbindungsherstellung
        public const string authOK = "\u007Fserver_AuthOK";              //Acknowledge Authentifizierung 
        public const string authFail = "\u007Fserver_AuthFail";          //Acknowledge Authentifizierung fehlgeschlagen
        public const string closeNow = "\u007Fserver_close";             //Schließe Verbindung

        public const string RequestGame = "\u007Fserver_game";                   //frage nach Spielerlaubnis
        public const string ConfirmGame = "\u007Fserver_gameOK";                //Spiel wird gestartet
        public const string DenyGame = "\u007Fserver_gameDeny";                 //Spiel wird abgelehnt

        public const string Gameinfosend = "\u007Fserver_Gameinfosend";              //Sende Liste der Spieler
        public const string Gamekartensend = "\u007Fserver_Gamekartensend";          //Sendet Karten an clienten und gibt Kartenanzahl der Mitspieler
        public const string Gamekartdenied = "\u007Fserver_Gamekartdenied";          //Lehnt Spielerzug ab
        public const string Playerdran = "\u007Fserver_Playerdran";                  //fordere Spieler auf an der Reihe zu sein

        public const string Gameaktkarten = "\u007Fserver_Gameaktkarten";            //Übergibt Spielersichtbare Kartenbeschreibung (eigene Karten, fremde Kartenanzahl, aktuell anliegende Karte, aktueller Spieler)

        public const string newcardavail = "\u007Fserver_newcardavail";              //Signalisiert eine neue Karte

        public const string Gameend = "\u007Fserver_Gameend";                          //Signalisiert, das ein Spieler (oder keiner) gewonnen hat
    }
}
