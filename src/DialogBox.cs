/*
 * Runs a paged dialog window: Start fills a table of named scripts and opens the introduction,
 * ShowScript loads one script's first page and pauses the game, OnNext and OnBack step through
 * pages, and OnOk closes the window and resumes time. The static currentScript and currentPage are
 * shared by all these methods, so only one dialog can be open at once. ShowScript depends on Start
 * having filled the table first.
 */
using UnityEngine;
using System.Collections.Generic;

public class DialogBox : MonoBehaviour {

    public Transform dialogBoxWindow;

    /// <summary>
    /// Keyed by script name, which ShowScript also writes into the window title.
    /// </summary>
    static Dictionary<string, Script> scripts;

    class Script {
        public List<string> pages;
        /// <summary>
        /// Set on the first showing; it only suppresses a replay when ShowScript is called with
        /// oneShot.
        /// </summary>
        public bool playedOnce = false;
    }

    /// <summary>
    /// Non-null while a dialog is open; OnOk clears it.
    /// </summary>
    static Script currentScript;
    static int currentPage;

    void Start() {
        scripts = new Dictionary<string, Script>();

        Script s = new Script();
        s.pages = new List<string>();
        s.pages.Add("Ah, hullo and welcome to The LuftWaffel, the most elite Zeppelin corps on the planet.");
        s.pages.Add("As traders, it is our job to connect people and places, much like how the Silk Road connected the Western World to the Far East realms so long ago.");
        s.pages.Add("Of course, as you know our once united land was torn asunder by a terrible cataclysm. Or maelstrom. Or something. Whatever, the point is that we can only transport goods via ZEPPELIN now.\n\nAlso, flying cities?");
        s.pages.Add("As our LEAD ZEPPELIN ADMINISTRATOR, your first priority will be to bring FOOD to the cities. Without food, people will starve. And without people, there are no TAXES to buy more Zeppelins.");
        s.pages.Add("Afterwards, you should focus on bringing LUXURY GOODS like Fruit Cakes, Fancy Hats, Vests, and Goggles to the cities so that we can raise the tax rate without complaint.");
        s.pages.Add("Finally, if you bring STEEL and PLANKS to cities, they will expand their population. More people means more taxes, and if you reach a population of 1 MILLION, then you win!");
        s.pages.Add("Keep in mind that most goods will need to be processed by various industry buildings before the cities will accept them.");
        s.pages.Add("TL;DR:\n\nMiddle/Right Mouse or WASD to scroll.\n\nScroll to zoom.\n\nClick the 'NEW ZEPPELIN' button.");
        scripts.Add( "Introduction", s );

        s = new Script();
        s.pages = new List<string>();
        s.pages.Add("You've reached a population of one million!  Congratulations, now that there's so much cheap labour, we can fire you and hire someone else.\n\n(Click 'Close' to keep playing if you want.)");
        scripts.Add( "Victory!", s );

        s = new Script();
        s.pages = new List<string>();
        s.pages.Add("Oh no! One of your cities ran out of food and a housing ship has been lost. Remedy this quickly!");
        scripts.Add( "Lost a house!", s );

        s = new Script();
        s.pages = new List<string>();
        s.pages.Add("You delivered enough STEEL and PLANKS to a city to result in a new housing complex being built. Your population is booming!");
        scripts.Add( "New Housing!", s );

        s = new Script();
        s.pages = new List<string>();
        s.pages.Add("Good show!  Because you've delivered luxury goods to a city, we're able to raise taxes while still keeping people happy!");
        scripts.Add( "Tax Increase!", s );

        // Opens the introduction as soon as the scene starts, which also pauses the game.
        ShowScript( "Introduction" );
    }

    public static void ShowScript(string name, bool oneShot = false){
        // A request made while a dialog is open is dropped, not queued.
        if( currentScript != null ){
            Debug.LogError("Already have a dialog open!");
            return;
        }

        Transform dialogBoxWindow = FindObjectOfType<DialogBox>().dialogBoxWindow;

        if( !scripts.ContainsKey(name) ){
            Debug.LogError("No script with name: " + name);
            return;
        }

        // Assigned before the oneShot check, so the early exit calls OnOk to clear it again;
        // otherwise every later ShowScript would be refused.
        currentScript = scripts[name];

        // NPC calls don't repeat.
        if( currentScript.playedOnce && oneShot ){
            FindObjectOfType<DialogBox>().OnOk();
            return;
        }

        currentScript.playedOnce = true;
        
        currentPage = 0;

        dialogBoxWindow.gameObject.SetActive( true );
        dialogBoxWindow.Find( "Title" ).GetComponent<UILabel>().text = name;
        dialogBoxWindow.Find( "Content" ).GetComponent<UILabel>().text = scripts[name].pages[currentPage];

        UpdateButtons();
        // Pauses the game until OnOk sets the time scale back to 1.
        Time.timeScale = 0;
    }

    /// <summary>
    /// Shows Back on any page but the first, Next on any but the last, and Ok only on the last; for
    /// the eight-page introduction, page 0 shows only Next and page 7 shows Back and Ok.
    /// </summary>
    public static void UpdateButtons(){
        Transform dialogBoxWindow = FindObjectOfType<DialogBox>().dialogBoxWindow;

        if( currentPage > 0 ) {
            dialogBoxWindow.Find( "Back" ).gameObject.SetActive( true );
        } else {
            dialogBoxWindow.Find( "Back" ).gameObject.SetActive( false );
        }

        if( currentPage < currentScript.pages.Count - 1 ) {
            dialogBoxWindow.Find( "Next" ).gameObject.SetActive( true );
        } else {
            dialogBoxWindow.Find( "Next" ).gameObject.SetActive( false );
        }

        if( currentPage == currentScript.pages.Count - 1 ) {
            dialogBoxWindow.Find( "Ok" ).gameObject.SetActive( true );
        } else {
            dialogBoxWindow.Find( "Ok" ).gameObject.SetActive( false );
        }
    }

    public void OnNext(){
        // No bounds check here; it relies on UpdateButtons hiding Next on the last page.
        currentPage++;
        dialogBoxWindow.Find( "Content" ).GetComponent<UILabel>().text = currentScript.pages[currentPage];
        UpdateButtons();
    }
    public void OnBack(){
        // Likewise relies on Back being hidden on page 0.
        currentPage--;
        dialogBoxWindow.Find( "Content" ).GetComponent<UILabel>().text = currentScript.pages[currentPage];
        UpdateButtons();
    }
    public void OnOk(){
        dialogBoxWindow.gameObject.SetActive( false );
        // Clearing the script lets the next ShowScript call through.
        currentScript = null;

		Time.timeScale = 1;
	}

	/// <summary>
	/// Not a oneShot call, so the introduction replays even after it has been seen.
	/// </summary>
	public void OnHelp(){
		ShowScript( "Introduction" );
	}
}
