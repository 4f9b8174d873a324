// Stand-in for the Unibill store plug-in (Unibiller, PurchasableItem, PurchaseEvent, UnibillState): the items come from an inventory file, and no purchase is paid unless a test itself calls SetNextPurchasePaid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public enum UnibillState
{
	SUCCESS,
	SUCCESS_WITH_ERRORS,
	CRITICAL_ERROR,
}

public class PurchasableItem
{
	internal PurchasableItem(string id, string title, string description, string price)
	{
		Id = id;
		name = title;
		localizedTitle = title;
		localizedDescription = description;
		localizedPriceString = price;
	}

	public string Id { get; private set; }
	public string name { get; private set; }
	public string localizedTitle { get; private set; }
	public string localizedDescription { get; private set; }
	public string localizedPriceString { get; private set; }
}

public class PurchaseEvent
{
	internal PurchaseEvent(PurchasableItem item, string receipt)
	{
		PurchasedItem = item;
		Receipt = receipt;
	}

	public PurchasableItem PurchasedItem { get; private set; }
	public string Receipt { get; private set; }
}

public static class Unibiller
{
	private static PurchasableItem[] s_Items = new PurchasableItem[0];
	private static string s_NextPaidReceipt;

	public static event Action<UnibillState> onBillerReady;
	public static event Action<PurchaseEvent> onPurchaseCompleteEvent;
	public static event Action<PurchasableItem> onPurchaseFailed;
#pragma warning disable 0414
	// Never raised: the stand-in's store dialog is never cancelled.
	public static event Action<PurchasableItem> onPurchaseCancelled;
#pragma warning restore 0414

	public static PurchasableItem[] AllPurchasableItems
	{
		get { return s_Items; }
	}

	// Reads unibillInventory.json from the Resources folder: a JSON array of {"id","title","description","price"}. A missing file means no items.
	public static void Initialise()
	{
		UnibillState state = UnibillState.SUCCESS;
		List<PurchasableItem> items = new List<PurchasableItem>();
		string file = Resources.FindFile("unibillInventory.json");
		if(file == null)
			state = UnibillState.SUCCESS_WITH_ERRORS;
		else
		{
			try
			{
				using(JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
				{
					foreach(JsonElement e in doc.RootElement.EnumerateArray())
						items.Add(new PurchasableItem(Field(e, "id"), Field(e, "title"), Field(e, "description"), Field(e, "price")));
				}
			}
			catch(Exception ex)
			{
				Host.Log("Unibiller: cannot read " + file + ": " + ex.Message);
				state = UnibillState.CRITICAL_ERROR;
			}
		}
		s_Items = items.ToArray();
		Raise(onBillerReady, state);
	}

	// Unpaid (onPurchaseFailed) unless SetNextPurchasePaid was called: then onPurchaseCompleteEvent with that receipt, once.
	public static void initiatePurchase(PurchasableItem item, string developerPayload = "")
	{
		if(item == null)
			return;
		if(s_NextPaidReceipt != null)
		{
			string receipt = s_NextPaidReceipt;
			s_NextPaidReceipt = null;
			Raise(onPurchaseCompleteEvent, new PurchaseEvent(item, receipt));
			return;
		}
		Raise(onPurchaseFailed, item);
	}

	// For tests only: the next purchase is paid, with this receipt.
	public static void SetNextPurchasePaid(string receipt)
	{
		s_NextPaidReceipt = receipt ?? string.Empty;
	}

	internal static void ResetSession()
	{
		s_Items = new PurchasableItem[0];
		s_NextPaidReceipt = null;
		onBillerReady = null;
		onPurchaseCompleteEvent = null;
		onPurchaseFailed = null;
		onPurchaseCancelled = null;
	}

	private static string Field(JsonElement e, string name)
	{
		JsonElement v;
		if(!e.TryGetProperty(name, out v))
			return string.Empty;
		return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
	}

	private static void Raise<T>(Action<T> handler, T arg)
	{
		if(handler == null)
			return;
		try
		{
			handler(arg);
		}
		catch(Exception ex)
		{
			Loop.Report(ex);
		}
	}
}
