/*
 * Lazily creates and caches one shared instance of T on first access.
 */
using System;

public class Singleton<T>
	where T : class, new()
{
	private static T obj;
	private Singleton() { }

	public static T instance
	{
		get
		{
			if (obj == null)
			{
				obj = Activator.CreateInstance<T>();
			}
			return obj;
		}
	}
}
