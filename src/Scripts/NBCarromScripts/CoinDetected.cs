/*
 * Trigger handler that records coins entering it. Each non-striker collider name is mapped in the
 * static packetedname to the current player's id, and ReceiverCarrom.ScoreUpdate is called with
 * that id. A striker entering clears ReceiverCarrom.strikerfall instead. Start empties the map on
 * each scene load.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Scripts.NBCarromScripts
{
    public class CoinDetected : MonoBehaviour
    {
        public static Dictionary<string, int> packetedname = new Dictionary<string, int>();

        public Scripts.Sentandreciver.ReceiverCarrom rccall;
        public GameObject changeMe;
        // Use this for initialization
        void Start()
        {
            packetedname.Clear();
            rccall = GameObject.Find("NetConnectController").GetComponent<Scripts.Sentandreciver.ReceiverCarrom>();
        }

        void OnTriggerEnter(Collider col)
        {
            if (col.name.Equals("Striker"))
            {
                Scripts.Sentandreciver.ReceiverCarrom.strikerfall = false;
            }
            else
            {
                // Indexer assignment overwrites, so a coin entering twice keeps only the latest
                // player's id.
                packetedname[col.name] = Scripts.NBRoomMenu.GamePropertise.currentplayerID;
                GameObject.Find(col.name).GetComponent<Transform>().Rotate(0, 0, 0);
                rccall.ScoreUpdate(Scripts.NBRoomMenu.GamePropertise.currentplayerID);
            }
            Debug.Log("hello" + col.name);
        }

        
    }
}
