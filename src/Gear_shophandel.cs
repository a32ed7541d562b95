using UnityEngine;

/// <summary>
/// Reads the clicked button's own name as a comma-separated record, shows the matching clothing
/// mesh with its price and protection, and prepares either the buy or the use button.
/// </summary>
public class Gear_shophandel : MonoBehaviour
//mehrer oder weniger hilfsklasse Zur Bekleidungsausrüstung
{
    public GameObject player;
    //Items Held in different Array
    public GameObject[] KopfBedeckung_Mesh;
    public GameObject[] Shoes_Mesh;
    public GameObject[] Hose_Mesh;
    public GameObject[] Oberteil_Mesh;
    public GameObject[] Weste_Mesh;
    public string object_name;
    public string object_preis;
    public string object_id;
    public string object_protection;
    public string Obj_type;
    public int currentStep;
    public UnityEngine.UI.Text text_price;
    public UnityEngine.UI.Text text_protection;
    public GameObject Buy_button;
    public GameObject Use_button;


    /*
    Dient dazu Kleidungen dadurch einzukaufen das das anklicken der Kleidung aktiv ist
    Anklicken der Sachen in den Buttons sorgt dafür das das Split(Auseinandernehmen) vom name angesteuert wird 
    */
    public void Buy_Gear()
    {

        //reset Variables
        object_id = null;
        object_name = null;
        object_protection = null;
        object_preis = null;
        Obj_type = null;
        currentStep = 0;
        //

        object_name = this.gameObject.name;  //nimmt den Name des Schalter Buttons
        char character; //convertiert aller Zeichen zu char
        string button_name = object_name;
        // Field order is id,name,protection,price,type, and commas only advance the step; from a
        // sixth field on, the text is dropped.
        for (int i = 0; i < button_name.Length; i++)
        {

            character = button_name[i];
            // Every field was reset to null, and appending a char to a null string starts a new
            // string.
            if (currentStep == 0 && character != ',') //gehe alle vom 0 bis auf , 
            {
                object_id += character;
            }
            if (currentStep == 1 && character != ',') //gehe alle vom 1 bis auf , 
            {
                object_name += character;
            }
            if (currentStep == 2 && character != ',') //gehe alle vom 2 bis auf , 
            {
                object_protection += character;
            }
            if (currentStep == 3 && character != ',')//gehe alle vom 3 bis auf , 
            {
                object_preis += character;
            }
            if (currentStep == 4 && character != ',')//gehe alle vom 4 bis auf , 
            {
                Obj_type += character;
            }
            if (character == ',')//beim Komma beginnt der nächste Abschnitt
            {
                currentStep++;
            }
        }
        //list of deaktiver array das letzte gekaufte Kleidung wird am Ende aktiviert. 


        //Die FOR schleifen deaktiviren sind gleichwertig
        foreach (GameObject mesh in KopfBedeckung_Mesh)
        {
            // Needs at least five fields with a numeric type, since int.Parse throws on a null or
            // non-numeric Obj_type; only the array of the clicked type is hidden, the others stay
            // as they are.
            if (int.Parse(Obj_type) == 1) //damit nur die aktuelle Kopfbedeckng deaktiver wird.
            {
                mesh.SetActive(false);
            }
        }
        foreach (GameObject mesh in Shoes_Mesh)
        {
            if (int.Parse(Obj_type) == 4)
                mesh.SetActive(false);
        }
        foreach (GameObject mesh in Hose_Mesh)
        {
            if (int.Parse(Obj_type) == 5)
                mesh.SetActive(false);
        }
        foreach (GameObject mesh in Oberteil_Mesh)
        {
            if (int.Parse(Obj_type) == 2)
                mesh.SetActive(false);
        }
        foreach (GameObject mesh in Weste_Mesh)
        {
            if (int.Parse(Obj_type) == 3)
                mesh.SetActive(false);
        }

        /*
        Ist die FOR schleife nur die aktivierung "adequate" Kleidung
        convert string to integer dafür weil die Variable string obj name nur erkannt wird
        */

        if (System.Convert.ToInt32(Obj_type) == 1)
        {
            // object_id is used as an index into the array of this type and must lie within it.
            KopfBedeckung_Mesh[System.Convert.ToInt32(object_id)].SetActive(true);
        }

        if (System.Convert.ToInt32(Obj_type) == 4) //Kleidungstyp 
        {
            Shoes_Mesh[System.Convert.ToInt32(object_id)].SetActive(true);
        }

        if (System.Convert.ToInt32(Obj_type) == 5)
        {
            Hose_Mesh[System.Convert.ToInt32(object_id)].SetActive(true);
        }
        if (System.Convert.ToInt32(Obj_type) == 2)
        {
            Oberteil_Mesh[System.Convert.ToInt32(object_id)].SetActive(true);
        }
        if (System.Convert.ToInt32(Obj_type) == 3)
        {
            Weste_Mesh[System.Convert.ToInt32(object_id)].SetActive(true);
        }

        /*
         * Der Screen der preis und leben von Kleidung anzeigt
         */

        text_protection.text = "+ " + object_protection; //convert to text
        text_price.text = object_preis; //convert to text

        /*
        Wenn man es kaufen will benötigt man dafür zwei Methoden .
        Es wird exekutiert wenn man das nicht gekauft hat.
        */

        if (PlayerPrefs.GetInt(object_name) == 0)
        {
            Buy_button.SetActive(true);
            Use_button.SetActive(false);

            Debug.Log("ID is : " + object_id);
            /*
            Damit man kaufen kann muss erStepweise die kopf, oberteil ... -Bedeckung getragen werden kann
            dementsprechend unten die IF abfrägen.
            1 = kopfBedeckung
            2= Oberteil
            3= Weste
            4= Shoes -- Schuhe
            5= Hose
            */ //Also für jedes einzelne Kleidungsteil die PlayerPrefs setzen
            if (int.Parse(Obj_type) == 1)
            {
                Debug.Log("ID is : " + object_id);
                Buy_button.GetComponent<buy_use_cloth>().Cloth_kategorie = "KopfBedeckung_ID";
                Buy_button.GetComponent<buy_use_cloth>().ID = int.Parse(object_id);
                Buy_button.GetComponent<buy_use_cloth>().preis = int.Parse(object_preis);
                Buy_button.GetComponent<buy_use_cloth>().cloth_name = object_name;
            }
            if (System.Convert.ToInt32(Obj_type) == 2)
            {
                Debug.Log("ID is : " + object_id);
                Buy_button.GetComponent<buy_use_cloth>().Cloth_kategorie = "oberteil_ID";
                Buy_button.GetComponent<buy_use_cloth>().ID = System.Convert.ToInt32(object_id);
                Buy_button.GetComponent<buy_use_cloth>().preis = System.Convert.ToInt32(object_preis);
                Buy_button.GetComponent<buy_use_cloth>().cloth_name = object_name;



            }
            if (System.Convert.ToInt32(Obj_type) == 3)
            {
                Buy_button.GetComponent<buy_use_cloth>().Cloth_kategorie = "Weste_ID";
                Buy_button.GetComponent<buy_use_cloth>().ID = System.Convert.ToInt32(object_id);
                Buy_button.GetComponent<buy_use_cloth>().preis = System.Convert.ToInt32(object_preis);
                Buy_button.GetComponent<buy_use_cloth>().cloth_name = object_name;
                Debug.Log("ID : " + Buy_button.GetComponent<buy_use_cloth>().ID);
            }
            if (System.Convert.ToInt32(Obj_type) == 4)
            {
                Buy_button.GetComponent<buy_use_cloth>().Cloth_kategorie = "Shoes_ID";
                Buy_button.GetComponent<buy_use_cloth>().ID = System.Convert.ToInt32(object_id);
                Buy_button.GetComponent<buy_use_cloth>().preis = System.Convert.ToInt32(object_preis);
                Buy_button.GetComponent<buy_use_cloth>().cloth_name = object_name;
                Debug.Log("ID : " + Buy_button.GetComponent<buy_use_cloth>().ID);

            }
            if (System.Convert.ToInt32(Obj_type) == 5)
            {
                Buy_button.GetComponent<buy_use_cloth>().Cloth_kategorie = "Hose_ID";
                Buy_button.GetComponent<buy_use_cloth>().ID = System.Convert.ToInt32(object_id);
                Buy_button.GetComponent<buy_use_cloth>().preis = System.Convert.ToInt32(object_preis);
                Buy_button.GetComponent<buy_use_cloth>().cloth_name = object_name;
                Debug.Log("ID : " + Buy_button.GetComponent<buy_use_cloth>().ID);
            }
        }

        //Funktioniert wie die vorherige es wird dazu benutzt um das bereits gekaufte Kleidungsstück anzuziehen
        if (PlayerPrefs.GetInt(object_name) == 1)
        {
            Buy_button.SetActive(false);
            Use_button.SetActive(true);

            if (System.Convert.ToInt32(Obj_type) == 1)
            {
                Use_button.GetComponent<buy_use_cloth>().Cloth_kategorie = "KopfBedeckung_ID";
                Use_button.GetComponent<buy_use_cloth>().ID = System.Convert.ToInt32(object_id);
                Use_button.GetComponent<buy_use_cloth>().preis = System.Convert.ToInt32(object_preis);
                Use_button.GetComponent<buy_use_cloth>().cloth_name = object_name;
                Debug.Log(Obj_type);

            }
            if (System.Convert.ToInt32(Obj_type) == 2)
            {
                Use_button.GetComponent<buy_use_cloth>().Cloth_kategorie = "oberteil_ID";
                Use_button.GetComponent<buy_use_cloth>().ID = System.Convert.ToInt32(object_id);
                Use_button.GetComponent<buy_use_cloth>().preis = System.Convert.ToInt32(object_preis);
                Use_button.GetComponent<buy_use_cloth>().cloth_name = object_name;
                Debug.Log("ID is : " + object_id);

            }
            if (System.Convert.ToInt32(Obj_type) == 3)
            {
                Use_button.GetComponent<buy_use_cloth>().Cloth_kategorie = "Weste_ID";
                Use_button.GetComponent<buy_use_cloth>().ID = System.Convert.ToInt32(object_id);
                Use_button.GetComponent<buy_use_cloth>().preis = System.Convert.ToInt32(object_preis);
                Use_button.GetComponent<buy_use_cloth>().cloth_name = object_name;
            }
            if (System.Convert.ToInt32(Obj_type) == 4)
            {
                Use_button.GetComponent<buy_use_cloth>().Cloth_kategorie = "Shoes_ID";
                Use_button.GetComponent<buy_use_cloth>().ID = System.Convert.ToInt32(object_id);
                Use_button.GetComponent<buy_use_cloth>().preis = System.Convert.ToInt32(object_preis);
                Use_button.GetComponent<buy_use_cloth>().cloth_name = object_name;
            }
            if (System.Convert.ToInt32(Obj_type) == 5)
            {
                Use_button.GetComponent<buy_use_cloth>().Cloth_kategorie = "Hose_ID";
                Use_button.GetComponent<buy_use_cloth>().ID = System.Convert.ToInt32(object_id);
                Use_button.GetComponent<buy_use_cloth>().preis = System.Convert.ToInt32(object_preis);
                Use_button.GetComponent<buy_use_cloth>().cloth_name = object_name;


            }
        }
    }
}
