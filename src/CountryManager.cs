/*
 * Keeps a static list of 33 countries and picks the next level from it, preferring countries whose
 * monument MonumentManager does not yet report as collected, so the choice depends on saved
 * progress. currentCountry is only declared here.
 */
using System.Collections.Generic;
using UnityEngine;

public class CountryManager {

	public static Country currentCountry;
    static List<Country> countries = new List<Country>();

	public CountryManager()
	{
		Initialize();
	}

	void Initialize()
	{
        // The counter gives each country its list position, from 0 for Austria up to 32 for UK,
        // which is the index GetCountryByIndex takes.
        int i = 0;
        countries.Add(new Austria(i++));
        countries.Add(new Belgium(i++));
        countries.Add(new Bulgaria(i++));
        countries.Add(new Croatia(i++));
        countries.Add(new Cyprus(i++));
        countries.Add(new Czech(i++));
        countries.Add(new Denmark(i++));
        countries.Add(new Estonia(i++));
        countries.Add(new Finland(i++));
        countries.Add(new France(i++));
        countries.Add(new Germany(i++));
        countries.Add(new Greece(i++));
        countries.Add(new Hungary(i++));
        countries.Add(new Iceland(i++));
        countries.Add(new Ireland(i++));
        countries.Add(new Italy(i++));
        countries.Add(new Latvia(i++));
        countries.Add(new Liechtenstein(i++));
        countries.Add(new Lithuania(i++));
        countries.Add(new Luxembourg(i++));
        countries.Add(new Macedonia(i++));
        countries.Add(new Malta(i++));
        countries.Add(new Netherlands(i++));
        countries.Add(new Norway(i++));
        countries.Add(new Poland(i++));
        countries.Add(new Portugal(i++));
        countries.Add(new Romania(i++));
        countries.Add(new Slovakia(i++));
        countries.Add(new Spain(i++));
        countries.Add(new Sweden(i++));
        countries.Add(new Switzerland(i++));
        countries.Add(new Turkey(i++));
        countries.Add(new UK(i++));
	}

	public static Country GetCountryByIndex(int i)
	{
		return countries[i];
	}

    static bool HasVisitedAllCountries()
    {
        foreach (Country country in countries)
        {
            if (!MonumentManager.HasCollectedMonument(country))
                return false;
        }
        return true;
    }

    /// <summary>
    /// Draws an index with the int overload of Random.Range, whose upper bound is excluded, so the
    /// index runs from 0 to 32. Once every monument is collected, any draw is accepted. Otherwise a
    /// draw that lands on a collected country starts a recursive retry, and this repeats until an
    /// unvisited country comes up.
    /// </summary>
    public static Country GetRandomCountry()
    {

        int index = Random.Range(0, countries.Count);
        if (HasVisitedAllCountries())
            return countries[index];

        if (!HasVisitedCountry(countries[index]))
            return countries[index];

        return GetRandomCountry();

    }

    static bool HasVisitedCountry(Country country)
    {
        return MonumentManager.HasCollectedMonument(country);
    }

}
