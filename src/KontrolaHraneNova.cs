/*
 * Shows the player's food on four plates arranged as a rotating carousel. OnEnable resets the food
 * quantities and reads them through PlayerPrefsX, and each positive quantity becomes a JednaHrana
 * entry in a linked list. The first three entries are placed on plates 0–2. Three node references
 * mark the consecutive entries on show, and stanjeTanjira (0–3) records how far the carousel has
 * turned: window slot s sits on plate (s − stanjeTanjira) mod 4, and the fourth plate takes the
 * incoming entry when an arrow is pressed. PojeoHranu turns an eaten object's name into an id.
 * Potions are counted down, saved and unlinked at zero, while other food is put back after half a
 * second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class KontrolaHraneNova : MonoBehaviour
{
    /// <summary>
    /// Parent for a model pushed off a plate; that model is also moved to (0,100,0) in world space.
    /// </summary>
    public Transform holderZaOstaluHranu;
    /// <summary>
    /// One counter per plate, indexed like TanjiriHolderiHrane. Its grandparent object is what gets
    /// shown or hidden, and only potions make it visible.
    /// </summary>
    public TextMesh[] brojHraneNaTanjiru;
    /// <summary>
    /// Carousel rotation, kept in 0–3: StrelicaLevo lowers it and StrelicaDesno raises it, each
    /// wrapping around. It picks the plate for each window slot, e.g. with state 1 the left entry
    /// is on plate 3 and the right entry on plate 1.
    /// </summary>
    private int stanjeTanjira; // 0 1 2 3 - poziciju znamo na osnovu ovog


    /// <summary>
    /// Entries with a positive quantity, in the order NapuniListuHrane appends them. A quantity is
    /// changed by assigning a new value to a node's Value, as PojeoSaIndeksom does.
    /// </summary>
    private LinkedList<JednaHrana> listaDostupneHrane = new LinkedList<JednaHrana> (); // SVE OSTALO JE U IZDVOJENOM STRUCTU
    /// <summary>
    /// Sum of the per-category counts from PodesiNaPocetku. It decides how many window nodes are
    /// filled and whether the arrows show. It is not changed when IzbaciHranuIzListe unlinks an
    /// entry.
    /// </summary>
    private int brojDostupnihUkupno;                                                   // tip hrane + redBroj + id hrane + kolicinu hrane u zavisnosti od toga koja je hrana
    // STO JE TIP HRANE VEGGIES A rb NA MESTU 0 ZNACI DA JE PRVA HRANA TIPA VEGGIES NPR PASTRMKA
    public Transform[] TanjiriHolderiHrane;
    /// <summary>
    /// Arrow controls, shown only when brojDostupnihUkupno is at least 4.
    /// </summary>
    public GameObject strelice;
    /// <summary>
    /// Models indexed by slot number within each category. PostaviHranuKadJePojeo picks the array
    /// by type code 0–6 in this same order, Drinks 0 through Potions 6.
    /// </summary>
    public Transform[] hranaDrinks, hranaFastFood, hranaFruits, hranaMeals, hranaSweets, hranaVeggies, hranaPotions;
    private int brojDostupnihPotions;
    /// <summary>
    /// Three consecutive list nodes on show, left to right; a slot is null when the total is too
    /// small to fill it. Arrow moves wrap from Last to First and back, so the list behaves as a
    /// ring.
    /// </summary>
    private LinkedListNode<JednaHrana> leviItem;
    private LinkedListNode<JednaHrana> srednjiItem;
    private LinkedListNode<JednaHrana> desniItem;
    public GameObject[] tanjiriSvi;

    private int[] indeksHraneNaTanjiru = new int[]{-1, -1, -1, -1};
    /// <summary>
    /// Quantities per slot, eight slots per category; a slot whose quantity is above 0 becomes a
    /// list entry.
    /// </summary>
    private int[] kolicinaNamirnicaDrinks = new int[8], kolicinaNamirnicaFastFood = new int[8], kolicinaNamirnicaFruits = new int[8], 
        kolicinaNamirnicaMeals = new int[8], kolicinaNamirnicaSweets = new int[8], kolicinaNamirnicaVeggies = new int[8];

    /// <summary>
    /// Quantities for four potion slots; these are the only quantities lowered and saved when
    /// something is eaten.
    /// </summary>
    private int[] kolicinaNamirnicaPotions = new int[4];

    private int brojDostupnihDrinks = 1, brojDostupnihFastFood = 1, brojDostupnihFruits = 1, brojDostupnihMeals = 1, brojDostupnihSweets = 1, brojDostupnihVeggies = 1;

    void OnEnable()
    {
        // Starts with no rotation, which matches ProdjiKrozListuIPoredjaj placing the first three
        // entries on plates 0, 1 and 2.
        stanjeTanjira = 0;

        // Cleared here because NapuniListuHrane only appends; reaching PodesiNaPocetku without
        // this clear would add every entry a second time.
        listaDostupneHrane.Clear();
        brojDostupnihUkupno = 0;

        // Each pass sets one Drinks slot to 1 and saves the Drinks array under all six category
        // keys. After the eighth pass every key holds eight 1s, so the reads below return all-ones
        // arrays. The potion key is not written here.
        for (int i = 0; i < 8; i++)
        {
            kolicinaNamirnicaDrinks[i] = 1;
            PlayerPrefsX.SetIntArray("kolicinaNamirnicaDrinks", kolicinaNamirnicaDrinks);
            PlayerPrefsX.SetIntArray("kolicinaNamirnicaFastFood", kolicinaNamirnicaDrinks);
            PlayerPrefsX.SetIntArray("kolicinaNamirnicaFruits", kolicinaNamirnicaDrinks);
            PlayerPrefsX.SetIntArray("kolicinaNamirnicaMeals", kolicinaNamirnicaDrinks);
            PlayerPrefsX.SetIntArray("kolicinaNamirnicaSweets", kolicinaNamirnicaDrinks);
            PlayerPrefsX.SetIntArray("kolicinaNamirnicaVeggies", kolicinaNamirnicaDrinks);
        }

        // The second and third arguments are the fallback value and length PlayerPrefsX uses when
        // nothing is stored under the key.
        kolicinaNamirnicaDrinks = PlayerPrefsX.GetIntArray("kolicinaNamirnicaDrinks", 1, 8);
        kolicinaNamirnicaFastFood = PlayerPrefsX.GetIntArray("kolicinaNamirnicaFastFood", 1, 8);
        kolicinaNamirnicaFruits = PlayerPrefsX.GetIntArray("kolicinaNamirnicaFruits", 1, 8);
        kolicinaNamirnicaMeals = PlayerPrefsX.GetIntArray("kolicinaNamirnicaMeals", 1, 8);
        kolicinaNamirnicaSweets = PlayerPrefsX.GetIntArray("kolicinaNamirnicaSweets", 1, 8);
        kolicinaNamirnicaVeggies = PlayerPrefsX.GetIntArray("kolicinaNamirnicaVeggies", 1, 8);


        // Potions keep whatever PojeoPotionsStvarno last saved. With nothing stored they fall back
        // to four zeros, which leaves them out of the list.
        kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0,4);

        // Must follow the loads above, since it counts and builds the list from these arrays.
        PodesiNaPocetku();
    }


    /// <summary>
    /// Each of the six food arrays is tagged with a category code taken from a shuffle. Each slot
    /// with a quantity above 0 becomes an entry with id = type × 100 + slot. Potions are appended
    /// last with the fixed type 6.
    /// </summary>
    private void NapuniListuHrane() // OVDE JE I TVOJE PODESAVANJE
    {
        // Category codes to shuffle; potions are kept out and always get type 6.
        int[] brositeHranu = new int[]{0,1,2,3,4,5}; // POTIONS NE ULAZE
        // 0 - DRINKS
        // 1 - FASTFOOD
        // 2 - FRUITS
        // 3 - MEALS
        // 4 - SWEETS
        // 5 - VEGGIES

        for (int j = 0; j < brositeHranu.Length; j++)
        {
            // The int overload of Random.Range excludes its upper bound, so randomek is 0–4; each
            // pass swaps position j with one of those positions.
            int randomek = Random.Range(0,brositeHranu.Length-1);

            int temp = brositeHranu[randomek];
            brositeHranu[randomek] = brositeHranu[j];
            brositeHranu[j] = temp;
        }

        for (int i = 0; i < kolicinaNamirnicaDrinks.Length; i++)
        {
            if(kolicinaNamirnicaDrinks[i] > 0)
            {
                JednaHrana jednaHrana = new JednaHrana();

                // This array's entries take the code the shuffle put first. PostaviHranuKadJePojeo
                // later picks its model and quantity arrays by that code, so those need not be the
                // Drinks arrays.
                jednaHrana.tipHrane = brositeHranu[0];
                jednaHrana.redniBrojHrane = i;
                // Example: type 3 with slot 5 gives id 305; PojeoSaIndeksom searches the list by
                // this id. Since the shuffled codes stay a permutation of 0–5 and potions use 6,
                // ids in the list are unique.
                jednaHrana.idHrane = jednaHrana.tipHrane * 100 + jednaHrana.redniBrojHrane;
                jednaHrana.kolicinaHrane = kolicinaNamirnicaDrinks[i];

                // Appended in loop order, so the list runs through the Drinks-array slots, then
                // FastFood, Fruits, Meals, Sweets and Veggies, then potions, whatever codes they
                // carry.
                listaDostupneHrane.AddLast(jednaHrana);
            }
        }

        for (int i = 0; i < kolicinaNamirnicaFastFood.Length; i++)
        {
            if(kolicinaNamirnicaFastFood[i] > 0)
            {

                JednaHrana jednaHrana = new JednaHrana();

                jednaHrana.tipHrane = brositeHranu[1];
                jednaHrana.redniBrojHrane = i;
                jednaHrana.idHrane = jednaHrana.tipHrane * 100 + jednaHrana.redniBrojHrane;
                jednaHrana.kolicinaHrane = kolicinaNamirnicaFastFood[i];                

                listaDostupneHrane.AddLast(jednaHrana);
            }
        }

        for (int i = 0; i < kolicinaNamirnicaFruits.Length; i++)
        {                                                
            if(kolicinaNamirnicaFruits[i] > 0)
            {                
                JednaHrana jednaHrana = new JednaHrana();

                jednaHrana.tipHrane = brositeHranu[2];
                jednaHrana.redniBrojHrane = i;
                jednaHrana.idHrane = jednaHrana.tipHrane * 100 + jednaHrana.redniBrojHrane;
                jednaHrana.kolicinaHrane = kolicinaNamirnicaFruits[i];

                listaDostupneHrane.AddLast(jednaHrana);
            }
        }

        for (int i = 0; i < kolicinaNamirnicaMeals.Length; i++)
        {                                                
            if(kolicinaNamirnicaMeals[i] > 0)
            {
                JednaHrana jednaHrana = new JednaHrana();

                jednaHrana.tipHrane = brositeHranu[3];
                jednaHrana.redniBrojHrane = i;
                jednaHrana.idHrane = jednaHrana.tipHrane * 100 + jednaHrana.redniBrojHrane;
                jednaHrana.kolicinaHrane = kolicinaNamirnicaMeals[i];

                listaDostupneHrane.AddLast(jednaHrana);
            }
        }

        for (int i = 0; i < kolicinaNamirnicaSweets.Length; i++)
        {                                                
            if(kolicinaNamirnicaSweets[i] > 0)
            {                   
                JednaHrana jednaHrana = new JednaHrana();

                jednaHrana.tipHrane = brositeHranu[4];
                jednaHrana.redniBrojHrane = i;
                jednaHrana.idHrane = jednaHrana.tipHrane * 100 + jednaHrana.redniBrojHrane;
                jednaHrana.kolicinaHrane = kolicinaNamirnicaSweets[i];

                listaDostupneHrane.AddLast(jednaHrana);
            }
        }

        for (int i = 0; i < kolicinaNamirnicaVeggies.Length; i++)
        {
            if(kolicinaNamirnicaVeggies[i] > 0)
            {
                JednaHrana jednaHrana = new JednaHrana();

                jednaHrana.tipHrane = brositeHranu[5];
                jednaHrana.redniBrojHrane = i;
                jednaHrana.idHrane = jednaHrana.tipHrane * 100 + jednaHrana.redniBrojHrane;
                jednaHrana.kolicinaHrane = kolicinaNamirnicaVeggies[i];

                listaDostupneHrane.AddLast(jednaHrana);
            }
        }

        for (int i = 0; i < kolicinaNamirnicaPotions.Length; i++)
        {
            if(kolicinaNamirnicaPotions[i] > 0)
            {
                JednaHrana jednaHrana = new JednaHrana();

                // Potions skip the shuffle, so their ids are 600–603, the range PojeoSaIndeksom
                // treats as used up when eaten.
                jednaHrana.tipHrane = 6;
                jednaHrana.redniBrojHrane = i;
                jednaHrana.idHrane = jednaHrana.tipHrane * 100 + jednaHrana.redniBrojHrane;
                jednaHrana.kolicinaHrane = kolicinaNamirnicaPotions[i];

                listaDostupneHrane.AddLast(jednaHrana);
            }
        }

    }


    /// <summary>
    /// Places up to three of the first list entries on plates 0, 1 and 2 and points the window at
    /// them; any slot without an entry is set to null. The check uses brojDostupnihUkupno, not the
    /// list's own Count.
    /// </summary>
    void ProdjiKrozListuIPoredjaj()
    {
        if(brojDostupnihUkupno > 0)
        {
            leviItem = listaDostupneHrane.First;
            JednaHrana jednaHrana = leviItem.Value;                
            PostaviHranuKadJePojeo(jednaHrana.tipHrane, jednaHrana.redniBrojHrane, 0);
        }
        else
        {
            leviItem = null;
        }

        if(brojDostupnihUkupno > 1)
        {
            // Reached only when the branch above has set leviItem, since both branches test the
            // same total.
            srednjiItem = leviItem.Next;
            JednaHrana jednaHrana = srednjiItem.Value;            
            PostaviHranuKadJePojeo(jednaHrana.tipHrane, jednaHrana.redniBrojHrane, 1);
        }
        else
        {
            srednjiItem = null;
        }

        if(brojDostupnihUkupno > 2)
        {
            desniItem = srednjiItem.Next;
            JednaHrana jednaHrana = desniItem.Value;        
            PostaviHranuKadJePojeo(jednaHrana.tipHrane, jednaHrana.redniBrojHrane, 2);
        }
        else
        {
            desniItem = null;
        }


    }

    /// <summary>
    /// Hides the counter on a plate and resets its text to 0. Used when an entry runs out and there
    /// is no entry to bring in.
    /// </summary>
    private void SkloniKolicinuTekst(int koji)
    {
        brojHraneNaTanjiru[koji].transform.parent.parent.gameObject.SetActive(false);
        brojHraneNaTanjiru[koji].text = "0";
    }

    /// <summary>
    /// Puts one model on plate pozicija. The model already there is first moved to
    /// holderZaOstaluHranu. The model for tipHrane/redBrojHrane is then parented to the plate
    /// holder, snapped to its position and activated, and the counter text is set from that type's
    /// quantity array. Re-placing the model that is already there takes it off and puts it straight
    /// back, which is how VratiIStuHranu refreshes the count. A type outside 0–6 only clears the
    /// plate.
    /// </summary>
    private void PostaviHranuKadJePojeo(int tipHrane, int redBrojHrane, int pozicija) // OVO SE POZIVA KADA POZIS
    {   
        // SKLONI PRVO DRUGU
        if(TanjiriHolderiHrane[pozicija].childCount > 0)
        {
            brojHraneNaTanjiru[pozicija].transform.parent.parent.gameObject.SetActive(false);
            brojHraneNaTanjiru[pozicija].text = "0";

            // Only child 0 is taken off, so each plate is expected to hold one model at a time.
            TanjiriHolderiHrane[pozicija].GetChild(0).position = new Vector3(0,100,0);
            TanjiriHolderiHrane[pozicija].GetChild(0).parent = holderZaOstaluHranu;
        }

        // SAD POSTAVI NOVU
             
        if(tipHrane == 0)
        {
            // For food types the counter stays hidden, but its text is still updated; only type 6
            // makes it visible.
            brojHraneNaTanjiru[pozicija].transform.parent.parent.gameObject.SetActive(false);
            brojHraneNaTanjiru[pozicija].text = kolicinaNamirnicaDrinks[redBrojHrane].ToString();
            
            // Setting parent keeps the world position, so the next step snaps the model onto the
            // plate.
            hranaDrinks[redBrojHrane].parent = TanjiriHolderiHrane[pozicija];
            hranaDrinks[redBrojHrane].position = TanjiriHolderiHrane[pozicija].position;
            hranaDrinks[redBrojHrane].gameObject.SetActive(true);
        }
        else if(tipHrane == 1)
        {            
            brojHraneNaTanjiru[pozicija].transform.parent.parent.gameObject.SetActive(false);
            brojHraneNaTanjiru[pozicija].text = kolicinaNamirnicaFastFood[redBrojHrane].ToString();

            hranaFastFood[redBrojHrane].parent = TanjiriHolderiHrane[pozicija];
            hranaFastFood[redBrojHrane].position = TanjiriHolderiHrane[pozicija].position;
            hranaFastFood[redBrojHrane].gameObject.SetActive(true);
        }
        else if(tipHrane == 2)
        {            
            brojHraneNaTanjiru[pozicija].transform.parent.parent.gameObject.SetActive(false);
            brojHraneNaTanjiru[pozicija].text = kolicinaNamirnicaFruits[redBrojHrane].ToString();

            hranaFruits[redBrojHrane].parent = TanjiriHolderiHrane[pozicija];
            hranaFruits[redBrojHrane].position = TanjiriHolderiHrane[pozicija].position;
            hranaFruits[redBrojHrane].gameObject.SetActive(true);
        }
        else if(tipHrane == 3)
        {            
            brojHraneNaTanjiru[pozicija].transform.parent.parent.gameObject.SetActive(false);
            brojHraneNaTanjiru[pozicija].text = kolicinaNamirnicaMeals[redBrojHrane].ToString();

            hranaMeals[redBrojHrane].parent = TanjiriHolderiHrane[pozicija];
            hranaMeals[redBrojHrane].position = TanjiriHolderiHrane[pozicija].position;
            hranaMeals[redBrojHrane].gameObject.SetActive(true);
        }
        else if(tipHrane == 4)
        {            
            brojHraneNaTanjiru[pozicija].transform.parent.parent.gameObject.SetActive(false);
            brojHraneNaTanjiru[pozicija].text = kolicinaNamirnicaSweets[redBrojHrane].ToString();

            hranaSweets[redBrojHrane].parent = TanjiriHolderiHrane[pozicija];
            hranaSweets[redBrojHrane].position = TanjiriHolderiHrane[pozicija].position;
            hranaSweets[redBrojHrane].gameObject.SetActive(true);
        }
        else if(tipHrane == 5)
        {            
            brojHraneNaTanjiru[pozicija].transform.parent.parent.gameObject.SetActive(false);
            brojHraneNaTanjiru[pozicija].text = kolicinaNamirnicaVeggies[redBrojHrane].ToString();

            hranaVeggies[redBrojHrane].parent = TanjiriHolderiHrane[pozicija];
            hranaVeggies[redBrojHrane].position = TanjiriHolderiHrane[pozicija].position;
            hranaVeggies[redBrojHrane].gameObject.SetActive(true);
        }
        else if(tipHrane == 6)
        {            
            // Potions are the only type whose counter is shown, matching that only potions are
            // used up when eaten.
            brojHraneNaTanjiru[pozicija].transform.parent.parent.gameObject.SetActive(true);
            brojHraneNaTanjiru[pozicija].text = kolicinaNamirnicaPotions[redBrojHrane].ToString();

            hranaPotions[redBrojHrane].parent = TanjiriHolderiHrane[pozicija];
            hranaPotions[redBrojHrane].position = TanjiriHolderiHrane[pozicija].position;
            hranaPotions[redBrojHrane].gameObject.SetActive(true);
        }


    }

    /// <summary>
    /// Counts available slots per category, sums them, toggles the arrows, then builds the list and
    /// fills the window. It relies on OnEnable having cleared the list first.
    /// </summary>
    void PodesiNaPocetku()
    {
        // Each food counter starts at 1 before slots are counted, while potions start at 0. With
        // the all-ones arrays from OnEnable, each food category reaches 1 + 8 = 9 and the total is
        // 54.
        brojDostupnihDrinks = 1;
        brojDostupnihFastFood = 1;
        brojDostupnihFruits = 1;
        brojDostupnihMeals = 1;
        brojDostupnihSweets = 1;
        brojDostupnihVeggies = 1;
        brojDostupnihPotions = 0;


        for (int i = 0; i < kolicinaNamirnicaDrinks.Length; i++)
        {
            if(kolicinaNamirnicaDrinks[i] > 0)
            {
                brojDostupnihDrinks++;
            }
        }

        for (int i = 0; i < kolicinaNamirnicaFastFood.Length; i++)
        {
            if(kolicinaNamirnicaFastFood[i] > 0)
            {
                brojDostupnihFastFood++;
            }
        }

        for (int i = 0; i < kolicinaNamirnicaFruits.Length; i++)
        {
            if(kolicinaNamirnicaFruits[i] > 0)
            {
                brojDostupnihFruits++;
            }
        }

        for (int i = 0; i < kolicinaNamirnicaMeals.Length; i++)
        {
            if(kolicinaNamirnicaMeals[i] > 0)
            {
                brojDostupnihMeals++;
            }
        }

        for (int i = 0; i < kolicinaNamirnicaSweets.Length; i++)
        {
            if(kolicinaNamirnicaSweets[i] > 0)
            {
                brojDostupnihSweets++;
            }
        }

        for (int i = 0; i < kolicinaNamirnicaVeggies.Length; i++)
        {
            if(kolicinaNamirnicaVeggies[i] > 0)
            {
                brojDostupnihVeggies++;
            }
        }


        brojDostupnihUkupno = brojDostupnihDrinks + brojDostupnihFastFood + brojDostupnihFruits +
                brojDostupnihMeals + brojDostupnihSweets + brojDostupnihVeggies + brojDostupnihPotions;

        // Below four there is no entry left over for the fourth plate, so the arrows are hidden.
        if(brojDostupnihUkupno < 4)
        {
            strelice.SetActive(false);
        }
        else
        {
            strelice.SetActive(true);
        }

        // Order matters: the list has to be filled before ProdjiKrozListuIPoredjaj reads
        // listaDostupneHrane.First.
        NapuniListuHrane();
        ProdjiKrozListuIPoredjaj();
    }


    /// <summary>
    /// Picks the category by the first keyword the name contains, checked in the order below, then
    /// parses the slot number from a fixed character offset. The offset has to match the length of
    /// the name's prefix, and int.Parse throws if the rest is not a plain integer.
    /// </summary>
    public void PojeoHranu(string ime) // OSTALA HRANA RADI STO RADI, POTIONS SLOZI SA REDNIM BROJEM
    {
        Debug.Log("pojeo je " + ime);
        // KOJI IDEX 0-3
        if(ime.Contains("Drinks"))
        {
            // Everything from character index 11 on is read as the slot, e.g. a remainder of "3"
            // gives slot 3.
            int redBroj = int.Parse(ime.Substring(11));
            PojeoDrinksStvarno(redBroj);
        }
        else if(ime.Contains("Fast"))
        {
            int redBroj = int.Parse(ime.Substring(9));
            PojeoFastFoodStvarno(redBroj);
        }
        else if(ime.Contains("Meals"))
        {
            int redBroj = int.Parse(ime.Substring(10));
            PojeoMealsStvarno(redBroj);
        }
        else if(ime.Contains("Fruits"))
        {
            int redBroj = int.Parse(ime.Substring(11));
            PojeoFruitsStvarno(redBroj);
        }
        else if(ime.Contains("Sweet"))
        {
            int redBroj = int.Parse(ime.Substring(10));
            PojeoSweetsStvarno(redBroj);
        }
        else if(ime.Contains("Veggies"))
        {
            int redBroj = int.Parse(ime.Substring(12));
            PojeoVeggiesStvarno(redBroj);
        }
        else if(ime.Contains("Potions"))
        {
            int redBroj = int.Parse(ime.Substring(12));
            PojeoPotionsStvarno(redBroj);
        }

    }

    /// <summary>
    /// If item is one of the three entries on show, it is re-placed on its plate, which refreshes
    /// the model and its counter. Window slot s sits on plate (s − stanjeTanjira) mod 4, with left
    /// as slot 0, middle 1 and right 2. Example: state 2 puts left on plate 2, middle on plate 3
    /// and right on plate 0. An item that is not on show is ignored.
    /// </summary>
    private void VratiIStuHranu(JednaHrana item)
    {
        if(leviItem != null)
        {
            JednaHrana a = leviItem.Value;
            if(a.JednakiSu(item))
            {                
                int koji = 0;
                if(stanjeTanjira == 0)
                {
                    koji = 0;
                }
                else if(stanjeTanjira == 1)
                {
                    koji = 3;
                }
                else if(stanjeTanjira == 2)
                {
                    koji = 2;
                }
                else if(stanjeTanjira == 3)
                {
                    koji = 1;
                }

                PostaviHranuKadJePojeo(leviItem.Value.tipHrane, leviItem.Value.redniBrojHrane, koji);
            }
        }

        if(srednjiItem != null)
        {
            JednaHrana b = srednjiItem.Value;
            if(b.JednakiSu(item))
            {                
                int koji = 0;
                if(stanjeTanjira == 0)
                {
                    koji = 1;
                }
                else if(stanjeTanjira == 1)
                {
                    koji = 0;
                }
                else if(stanjeTanjira == 2)
                {
                    koji = 3;
                }
                else if(stanjeTanjira == 3)
                {
                    koji = 2;
                }

                PostaviHranuKadJePojeo(srednjiItem.Value.tipHrane, srednjiItem.Value.redniBrojHrane, koji);
            }
        }

        if(desniItem != null)
        {
            JednaHrana c = desniItem.Value;
            if(c.JednakiSu(item))
            {                
                int koji = 0;
                if(stanjeTanjira == 0)
                {
                    koji = 2;
                }
                else if(stanjeTanjira == 1)
                {
                    koji = 1;
                }
                else if(stanjeTanjira == 2)
                {
                    koji = 0;
                }
                else if(stanjeTanjira == 3)
                {
                    koji = 3;
                }

                PostaviHranuKadJePojeo(desniItem.Value.tipHrane, desniItem.Value.redniBrojHrane, koji);
            }
        }


    }

    /// <summary>
    /// Unlinks a used-up entry that is on show and fills its window slot with the next entry
    /// outside the window, wrapping around the list. Plates are chosen by the same (slot −
    /// stanjeTanjira) mod 4 rule as VratiIStuHranu. With a total of 2 or less, nothing is unlinked
    /// and only that plate's counter is hidden.
    /// </summary>
    private void IzbaciHranuIzListe(JednaHrana item)
    {
        Debug.Log("pokusava da izbaci hranu ");
        if(leviItem != null)
        {
            JednaHrana a = leviItem.Value;
            if(a.JednakiSu(item))
            {
                Debug.Log("izbacuje levi");
                if(brojDostupnihUkupno > 2)
                {
                    // The left slot is refilled from the entry before it, or from Last when left
                    // is First, so the window stays three consecutive nodes in ring order.
                    if(leviItem != listaDostupneHrane.First)
                    {                        
                        LinkedListNode<JednaHrana> temp = leviItem;
                        // Previous is read before the removal, because an unlinked node no longer
                        // reports neighbours.
                        leviItem = leviItem.Previous;

                        // Remove(value) drops the first node equal to temp's value; ids are unique
                        // in the list, so that node is temp itself.
                        listaDostupneHrane.Remove(temp.Value);

                        
                        int koji = 0;
                        if(stanjeTanjira == 0)
                        {
                            koji = 0;
                        }
                        else if(stanjeTanjira == 1)
                        {
                            koji = 3;
                        }
                        else if(stanjeTanjira == 2)
                        {
                            koji = 2;
                        }
                        else if(stanjeTanjira == 3)
                        {
                            koji = 1;
                        }

                        PostaviHranuKadJePojeo(leviItem.Value.tipHrane, leviItem.Value.redniBrojHrane, koji);
                    }
                    else
                    {        
                        LinkedListNode<JednaHrana> temp = leviItem;
                        leviItem = listaDostupneHrane.Last;

                        listaDostupneHrane.Remove(temp.Value);

                        
                        int koji = 0;
                        if(stanjeTanjira == 0)
                        {
                            koji = 0;
                        }
                        else if(stanjeTanjira == 1)
                        {
                            koji = 3;
                        }
                        else if(stanjeTanjira == 2)
                        {
                            koji = 2;
                        }
                        else if(stanjeTanjira == 3)
                        {
                            koji = 1;
                        }

                        PostaviHranuKadJePojeo(leviItem.Value.tipHrane, leviItem.Value.redniBrojHrane, koji);
                        
                    }
                }
                else
                {
                    // Too few entries to refill the slot: the model stays on the plate and only
                    // its counter is hidden.
                    int koji = 0;
                    if(stanjeTanjira == 0)
                    {
                        koji = 0;
                    }
                    else if(stanjeTanjira == 1)
                    {
                        koji = 3;
                    }
                    else if(stanjeTanjira == 2)
                    {
                        koji = 2;
                    }
                    else if(stanjeTanjira == 3)
                    {
                        koji = 1;
                    }

                    SkloniKolicinuTekst(koji);
                }                        
            }
        }

        if(srednjiItem != null)
        {
            JednaHrana b = srednjiItem.Value;
            if(b.JednakiSu(item))
            {
                Debug.Log("izbacuje srednji");
                if(brojDostupnihUkupno > 2)
                {
                    // The middle slot is refilled by moving the node after the right one (or First
                    // when right is Last) in front of the right node, so left and right keep their
                    // nodes and plates.
                    if(desniItem != listaDostupneHrane.Last)
                    {                        
                        LinkedListNode<JednaHrana> temp = srednjiItem;

                        listaDostupneHrane.Remove(temp.Value);

                        // Read after the removal; desniItem is still linked, so its Next is
                        // unaffected.
                        srednjiItem = desniItem.Next;

                        LinkedListNode<JednaHrana> tempDvav = srednjiItem;
                        LinkedListNode<JednaHrana> tempDv = tempDvav;
                        listaDostupneHrane.Remove(tempDvav.Value);

                        // AddBefore accepts the node just unlinked and relinks it between left and
                        // right.
                        listaDostupneHrane.AddBefore(desniItem,tempDv);

                        srednjiItem = tempDv;

                        int koji = 0;
                        if(stanjeTanjira == 0)
                        {
                            koji = 1;
                        }
                        else if(stanjeTanjira == 1)
                        {
                            koji = 0;
                        }
                        else if(stanjeTanjira == 2)
                        {
                            koji = 3;
                        }
                        else if(stanjeTanjira == 3)
                        {
                            koji = 2;
                        }

                        PostaviHranuKadJePojeo(srednjiItem.Value.tipHrane, srednjiItem.Value.redniBrojHrane, koji);
                    }
                    else
                    {
                        LinkedListNode<JednaHrana> temp = srednjiItem;

                        listaDostupneHrane.Remove(temp.Value);

                        // Right is Last, so the next entry in the ring is First.
                        srednjiItem = listaDostupneHrane.First;

                        LinkedListNode<JednaHrana> tempDvav = srednjiItem;
                        LinkedListNode<JednaHrana> tempDv = tempDvav;
                        listaDostupneHrane.Remove(tempDvav.Value);

                        listaDostupneHrane.AddBefore(desniItem,tempDv);

                        srednjiItem = tempDv;

                        int koji = 0;
                        if(stanjeTanjira == 0)
                        {
                            koji = 1;
                        }
                        else if(stanjeTanjira == 1)
                        {
                            koji = 0;
                        }
                        else if(stanjeTanjira == 2)
                        {
                            koji = 3;
                        }
                        else if(stanjeTanjira == 3)
                        {
                            koji = 2;
                        }

                        PostaviHranuKadJePojeo(srednjiItem.Value.tipHrane, srednjiItem.Value.redniBrojHrane, koji);
                    }
                }
                else
                {
                    
                    int koji = 0;
                    if(stanjeTanjira == 0)
                    {
                        koji = 1;
                    }
                    else if(stanjeTanjira == 1)
                    {
                        koji = 0;
                    }
                    else if(stanjeTanjira == 2)
                    {
                        koji = 3;
                    }
                    else if(stanjeTanjira == 3)
                    {
                        koji = 2;
                    }

                    SkloniKolicinuTekst(koji);
                }                        
            }
        }

        if(desniItem != null)
        {
            JednaHrana c = desniItem.Value;
            if(c.JednakiSu(item))
            {
                Debug.Log("izbacuje srednji");
                if(brojDostupnihUkupno > 2)
                {
                    // The right slot takes the following node, or First when right was Last.
                    if(desniItem != listaDostupneHrane.Last)
                    {                                                
                        LinkedListNode<JednaHrana> temp = desniItem;

                        // Advance before removing, so the new right node is read while temp is
                        // still linked.
                        desniItem = desniItem.Next;

                        listaDostupneHrane.Remove(temp.Value);
                        
                        int koji = 0;
                        if(stanjeTanjira == 0)
                        {
                            koji = 2;
                        }
                        else if(stanjeTanjira == 1)
                        {
                            koji = 1;
                        }
                        else if(stanjeTanjira == 2)
                        {
                            koji = 0;
                        }
                        else if(stanjeTanjira == 3)
                        {
                            koji = 3;
                        }

                        PostaviHranuKadJePojeo(desniItem.Value.tipHrane, desniItem.Value.redniBrojHrane, koji);
                    }
                    else
                    {
                        LinkedListNode<JednaHrana> temp = desniItem;


                        desniItem = listaDostupneHrane.First;

                        listaDostupneHrane.Remove(temp.Value);
                        
                        
                        int koji = 0;
                        if(stanjeTanjira == 0)
                        {
                            koji = 2;
                        }
                        else if(stanjeTanjira == 1)
                        {
                            koji = 1;
                        }
                        else if(stanjeTanjira == 2)
                        {
                            koji = 0;
                        }
                        else if(stanjeTanjira == 3)
                        {
                            koji = 3;
                        }

                        PostaviHranuKadJePojeo(desniItem.Value.tipHrane, desniItem.Value.redniBrojHrane, koji);
                    }
                }
                else
                {                    
                    int koji = 0;
                    if(stanjeTanjira == 0)
                    {
                        koji = 2;
                    }
                    else if(stanjeTanjira == 1)
                    {
                        koji = 1;
                    }
                    else if(stanjeTanjira == 2)
                    {
                        koji = 0;
                    }
                    else if(stanjeTanjira == 3)
                    {
                        koji = 3;
                    }

                    SkloniKolicinuTekst(koji);
                }                                        
            }
        }
    }

    // OVA STVARNO POJEDE
    private void PojeoDrinksStvarno(int redBroj)
    {        
        // Each handler adds its category code × 100 to the slot; Drinks use code 0, so the id here
        // is the slot itself.
        PojeoSaIndeksom(redBroj);
    }
    private void PojeoFastFoodStvarno(int redBroj)
    {        
        PojeoSaIndeksom(100 + redBroj);
    }
    private void PojeoFruitsStvarno(int redBroj)
    {        
        PojeoSaIndeksom(200 + redBroj);
    }
    private void PojeoMealsStvarno(int redBroj)
    {        
        // Example: Meals slot 4 becomes id 304.
        PojeoSaIndeksom(300 + redBroj);
    }
    private void PojeoSweetsStvarno(int redBroj)
    {        
        PojeoSaIndeksom(400 + redBroj);
    }
    private void PojeoVeggiesStvarno(int redBroj)
    {        
        PojeoSaIndeksom(500 + redBroj);
    }
    private void PojeoPotionsStvarno(int redBroj)
    {
        // The saved array and the list copy are each lowered by one per potion eaten, so the
        // counter text and kolicinaHrane stay equal.
        kolicinaNamirnicaPotions[redBroj]--;
        PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
        PojeoSaIndeksom(600 + redBroj);
    }

    /// <summary>
    /// Walks the list from First to find the entry whose id equals index. Ids 600–603 are potions:
    /// the quantity drops by one, and at 0 the entry is unlinked; otherwise it is re-placed to show
    /// the new count. Any other id keeps its quantity and is re-placed after 0.5 s. An id not found
    /// does nothing.
    /// </summary>
    private void PojeoSaIndeksom(int index)
    {
        Debug.Log("PojeoSaIndeksom " + index);
        if(index >= 600 && index < 604)
        {   
            LinkedListNode<JednaHrana> traverser = listaDostupneHrane.First;
            // i only decides whether to start at First or step to Next; the loop visits each node
            // once.
            for (int i = 0; i < listaDostupneHrane.Count; i++)
            {
                if( i == 0)
                {
                    traverser = listaDostupneHrane.First;
                }
                else
                {
                    traverser = traverser.Next;
                }

                if(traverser.Value.idHrane == index)
                {
                    Debug.Log("nasao u listu");
                    int a = traverser.Value.kolicinaHrane;
                    a = a-1;                    

                    // Builds a copy with the lowered quantity and stores it back into the node, so
                    // later searches and window comparisons see the new count.
                    JednaHrana temp = new JednaHrana();
                    temp.idHrane = traverser.Value.idHrane;
                    temp.redniBrojHrane = traverser.Value.redniBrojHrane;
                    temp.tipHrane = traverser.Value.tipHrane;
                    temp.kolicinaHrane = a;

                    traverser.Value = temp;

                    Debug.Log("ostalo je jos: " + traverser.Value.kolicinaHrane);
                    if(traverser.Value.kolicinaHrane == 0)
                    {   
                        Debug.Log("nema vishe te hrane");                 
                        IzbaciHranuIzListe(traverser.Value);
                    }
                    else
                    {
                        VratiIStuHranu(traverser.Value);
                    }
                    break;
                }
            }
        }
        else
        {
            LinkedListNode<JednaHrana> traverser = listaDostupneHrane.First;
            for (int i = 0; i < listaDostupneHrane.Count; i++)
            {
                if( i == 0)
                {
                    traverser = listaDostupneHrane.First;
                }
                else
                {
                    traverser = traverser.Next;
                }
                if(traverser.Value.idHrane == index)
                {
                    // Food is put back after a delay. arg is the value at this moment, and
                    // VratiIStuHranu acts only if it is still one of the three on show when the
                    // delay ends.
                    StartCoroutine(vratiHranu(traverser.Value));
                    break;
                }
            }
        }        
        
    }

    /// <summary>
    /// WaitForSeconds uses scaled time. The coroutine stops if this object is deactivated, and the
    /// food is then not put back.
    /// </summary>
    IEnumerator vratiHranu(JednaHrana arg)
    {
          yield return new WaitForSeconds(0.5f);
          VratiIStuHranu(arg);
    }

    /// <summary>
    /// Order matters: the incoming entry is placed using the window and stanjeTanjira from before
    /// the move, then the window shifts and the state drops, wrapping 0 to 3.
    /// </summary>
    public void StrelicaLevo()
    {
        NadjiSledeciKadIdesLevo();
        PomeriSveLevo();
        stanjeTanjira = stanjeTanjira - 1;
        if(stanjeTanjira < 0)
        {
            stanjeTanjira = 3;
        }
    }

    public void StrelicaDesno()
    {
        NadjiSledeciKadIdesDesno();
        PomeriSveDesno();
        stanjeTanjira = stanjeTanjira + 1;
        if(stanjeTanjira > 3)
        {
            stanjeTanjira = 0;
        }
    }

    /// <summary>
    /// Puts the entry after the right one (First when right is Last) on the fourth plate, 3 −
    /// stanjeTanjira, which becomes the right plate once the state drops. Example: state 0 places
    /// it on plate 3; after the move, state 3 puts the right slot at (2 − 3) mod 4 = 3. Needs
    /// desniItem set, which holds whenever the arrows are shown.
    /// </summary>
    private void NadjiSledeciKadIdesLevo()
    {
        JednaHrana temp;
        if(desniItem != listaDostupneHrane.Last)
        {
            temp = desniItem.Next.Value;
        }
        else
        {
            temp = listaDostupneHrane.First.Value;        
        }

        PostaviHranuKadJePojeo(temp.tipHrane, temp.redniBrojHrane, 3 - stanjeTanjira);
    }

    /// <summary>
    /// Mirror of the left case: the entry before the left one (Last when left is First) goes to
    /// plate 3 − stanjeTanjira, which is the left plate after the state rises. Example: state 0
    /// places it on plate 3, then state 1 gives (0 − 1) mod 4 = 3.
    /// </summary>
    private void NadjiSledeciKadIdesDesno()
    {
        JednaHrana temp;
        if(leviItem != listaDostupneHrane.First)
        {
            temp = leviItem.Previous.Value;
        }
        else
        {
            temp = listaDostupneHrane.Last.Value;        
        }

        PostaviHranuKadJePojeo(temp.tipHrane, temp.redniBrojHrane,  3 - stanjeTanjira);
    }

    /// <summary>
    /// Slides the window one node forward in the ring; models on the plates stay put and only the
    /// references move.
    /// </summary>
    private void PomeriSveLevo()
    {
        leviItem = srednjiItem;
        srednjiItem = desniItem;

        if(desniItem != listaDostupneHrane.Last)
        {
            desniItem = desniItem.Next;
        }
        else
        {
            desniItem = listaDostupneHrane.First;
        }
    }

    /// <summary>
    /// Slides the window one node back in the ring, wrapping from First to Last.
    /// </summary>
    private void PomeriSveDesno()
    {
        desniItem = srednjiItem;
        srednjiItem = leviItem;

        if(leviItem != listaDostupneHrane.First)
        {
            leviItem = leviItem.Previous;
        }
        else
        {
            leviItem = listaDostupneHrane.Last;
        }
    }

    void Update ()
    {

    }


}
