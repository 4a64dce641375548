using Xunit;

public class CheckoutTests
{
	[Fact]
	public void A_level_played_in_cash_completes_with_stars()
	{
		using var p = new Play();
		p.ToLevel(1, 1);
		p.Tap("StartBtn");
		p.Wait(4);
		for (int customer = 0; customer < 2; customer++)
		{
			p.RingUpOrder();
			p.PayCash();
		}
		p.Until(() => Play.Obj("Star1").transform.localScale.x > 0.99f);
		System.Console.WriteLine(p.Log.ToString());
		Assert.True(p.Pref("TotalCoins") > 50);
	}
}
