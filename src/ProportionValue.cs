/*
 * Pairs values with weights and picks one at random. It draws a single number in [0,1), walks the
 * list and subtracts each proportion until the remainder falls under one.
 */
using System;
using System.Collections.Generic;

public class ProportionValue<T>
{
	public double Proportion { get; set; }
	public T Value { get; set; }
}

public static class ProportionValue
{
	static Random random = new Random();

	public static ProportionValue<T> Create<T>(double proportion, T value)
	{
		return new ProportionValue<T> { Proportion = proportion, Value = value };
	}

	public static T ChooseByRandom<T>(this IEnumerable<ProportionValue<T>> collection)
	{
		var rnd = random.NextDouble();
		foreach (var item in collection)
		{
			// Example: with proportions 0.2 and 0.8 and a draw of 0.5, the draw is not below 0.2,
			// so it drops to 0.3. That is below 0.8, so the second value is chosen.
			if (rnd < item.Proportion)
				return item.Value;

			rnd -= item.Proportion;
		}

		throw new InvalidOperationException("The proportions in the collection do not add up to 1.");
	}
}
