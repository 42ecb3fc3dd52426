/*
 * Defines, as serializable inspector data, a list of rewards. Each entry can grant coins,
 * diamonds, a premium flag, room items addressed by room, category and item number, and an amount
 * of one food. Start and Update have empty bodies, so the component only carries this data.
 */
using UnityEngine;
using System;
using Malee;

public class KontrolaDnevnihNagrada : MonoBehaviour {

    public string[] KljuceviZaHrane;

    /// <summary>
    /// ReorderableAttribute and the ReorderableArray subclass let the inspector draw the list as
    /// reorderable. The empty non-generic subclass gives Unity a concrete type it can serialize.
    /// </summary>
    [Space(10)]
    [Space(10)]
    [ReorderableAttribute]
    [Header("-----------------------------------------")]
    public NagradeFinalno spisakNagrada;

    [Serializable]
    public class NagradeFinalno : ReorderableArray<Nagrade>
    {
    }

    [Serializable] // mora za editor
    public class Nagrade //Opcije daljnjih akcija u toj igri za display informacija
    {
        public string ime_nagrade;

        public int brojNovcica;

        // if empty je 0
        public int brojDijamanta;

        public bool DaLiImaPremiumPaket;

        public Items[] itemi;

        public bool dajMuHranu;
        public TipoviHrane hrane;
    }

    [Serializable]
    public class Items
    {
        public Soba kojaSoba;
        public int brojKategorijeItema;
        public int brojItema;
    }

    public enum Soba
    {
        dnevna,
        kuhinja,
        kupatilo,
        spavaca,
        dressup
    }

    [Serializable] // mora za editor
    public class TipoviHrane
    {
        public TipHrane kojaHrana;
        public int redBrojHrane;
        public int kolicinaHrane;
    }

    public enum TipHrane
    {
        Drinks,
        FastFood,
        Fruits,
        Meals,
        Sweets,
        Veggies,
    }

    void Start () {
    }

    void Update () {
	
	}
}
