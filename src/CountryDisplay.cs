using UnityEngine;
using UnityEngine.UI;

/**
 * This MonoBehaviour should be attached on a
 * Text GameObject that displays the current level
 * name, i.e. country.
 */
public class CountryDisplay : MonoBehaviour {

	// Get the current country and display it on the Text element
	public void Start() {
		// Needs a Text component on this GameObject and a country already set in CountryManager.
		GetComponent<Text>().text = CountryManager.currentCountry.Name;
	}

}
