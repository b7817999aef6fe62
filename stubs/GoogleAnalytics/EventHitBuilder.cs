// Stand-in for the Google Analytics v4 plugin's event hit.
public class EventHitBuilder
{
	private string category;
	private string action;
	private string label;
	private long value;

	public EventHitBuilder SetEventCategory(string eventCategory)
	{
		category = eventCategory;
		return this;
	}

	public EventHitBuilder SetEventAction(string eventAction)
	{
		action = eventAction;
		return this;
	}

	public EventHitBuilder SetEventLabel(string eventLabel)
	{
		label = eventLabel;
		return this;
	}

	public EventHitBuilder SetEventValue(long eventValue)
	{
		value = eventValue;
		return this;
	}

	public override string ToString()
	{
		return category + "/" + action + "/" + label + "/" + value;
	}
}
