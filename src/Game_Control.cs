/*
 * Text1, Text2 and Text3 store three typed answers, and Confirm loads a scene from them. eyes,
 * teeth and hair loads level_gun, pizza three times loads pizza, and anything else loads
 * level_wrong.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Game_Control : MonoBehaviour {

    public string guessy;
    public string guessy2;
    public string guessy3;

    public void Confirm(){

        // Lowercasing first makes the match case-insensitive, so "Eyes" counts as "eyes"; the
        // fields keep the lowered values.
        guessy = guessy.ToLower();
        guessy2 = guessy2.ToLower();
        guessy3 = guessy3.ToLower();

        if (guessy == "eyes" && guessy2 == "teeth" && guessy3 == "hair")
        {
            Debug.Log("You Win, Yay :D");
            SceneManager.LoadScene("level_gun");
        }
        else if (guessy == "pizza" && guessy2 == "pizza" && guessy3 == "pizza")
        {
            Debug.Log("The Pizza is agressive!");
            SceneManager.LoadScene("pizza");
        }
        else{
            Debug.Log("NOOOOOOOOOOOOO");
            SceneManager.LoadScene("level_wrong");
        }
    }

    public void Text1(string guess){
        guessy = guess;

            Debug.Log("You offered " + guess);
        
    }
    public void Text2(string guess2)
    {
        guessy2 = guess2;

        Debug.Log("You offered " + guess2);

    }
    public void Text3(string guess3)
    {
        guessy3 = guess3;

        Debug.Log("You offered " + guess3);

    }
}
