using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Model for the Demo
/// </summary>
public class Some_Model : Model
{
	/// <summary>
	/// Some data.
	/// </summary>
	private int _variable;
	
	public Some_Model()
	{
		// you should give all your variables a valid value
		_variable=0;
	}
	/// <summary>
	/// Never ends; it adds one each second through the setter, so every tick raises Changed.
	/// </summary>
	public IEnumerator CounterCorutine()
	{
		while (true)
		{
			yield return new WaitForSeconds(1);
			variable++;
		}
	}
	
	/// <summary>
	/// Update the specified variable and trigger the change event.
	/// </summary>
	public void Updated(int variable)
	{
		_variable = variable;
		Changed();
	}
	
	public int variable
	{
		get
		{
			return _variable;
		}
		set
		{
			_variable = value;
			// When you set the variable just call the method changed.
			Changed();
		}
	}
}
