/*
 * Opens the new-zeppelin window with a random name and sends airport clicks to it. Start hides the
 * window and loads the non-empty lines of the name list, which OnClick then picks from.
 */
using UnityEngine;

public class gNewZeppelinButton : MonoBehaviour {
	public Transform       newZeppelinWindow;

	public TextAsset       name_list;
	private string[]       names;

	void Start () {
		newZeppelinWindow.gameObject.SetActive(false);
		names = name_list.text.Split(new string[] {"\n"},System.StringSplitOptions.RemoveEmptyEntries);
	}
	
	public void OnClick () {
		newZeppelinWindow.gameObject.SetActive(true);
		NewZeppelinWindow script = newZeppelinWindow.GetComponent<NewZeppelinWindow>();
		// The integer overload of Random.Range excludes its upper bound, so the index stays within
		// names.
		script.transform.Find("Zeppelin Name").GetComponent<UIInput>().value = "HMS "+names[Random.Range(0,names.Length)];
		AirportClickHandler.clickAction = script.CityClicked;
		newZeppelinWindow.Find("City1").GetComponent<UILabel>().text = "Click a building to add to the queue!";
        script.UpdateTexts();
	}
}
