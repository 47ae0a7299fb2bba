// Stand-in for the GREE platform SDK (sign-in, friends, billing, toolbar widget).
// Only what BBGree.cs calls. There is no GREE service here:
//  - one local user signs in; id and nickname come from the environment variables
//    GREE_USER_ID and GREE_NICKNAME (defaults "10001" / "Player");
//  - the friend list comes from GREE_FRIENDS, "id:nickname" pairs split by ',' (none by default);
//  - a thumbnail is a blank texture;
//  - a payment is answered unpaid (the dialog opens and is cancelled) unless a test's own code
//    sets Gree.Wallet.Pays = true; nothing else sets it.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Gree
{
	public enum WidgetPosition
	{
		BOTTOM_LEFT,
	}

	public class User
	{
		public enum UserGrade
		{
			ActiveUser,
		}

		public enum ImageSize
		{
			NORMAL,
		}

		public string id { get; private set; }
		public string nickname { get; private set; }
		public string userName { get { return nickname; } }

		public User(string id, string nickname)
		{
			this.id = id;
			this.nickname = nickname;
		}

		static string Setting(string name, string byDefault)
		{
			string value = Environment.GetEnvironmentVariable(name);
			return string.IsNullOrEmpty(value) ? byDefault : value;
		}

		internal static User Local()
		{
			return new User(Setting("GREE_USER_ID", "10001"), Setting("GREE_NICKNAME", "Player"));
		}

		static User[] AllFriends()
		{
			List<User> list = new List<User>();
			foreach (string entry in Setting("GREE_FRIENDS", "").Split(','))
			{
				int colon = entry.IndexOf(':');
				if (colon > 0)
					list.Add(new User(entry.Substring(0, colon).Trim(), entry.Substring(colon + 1).Trim()));
			}
			return list.ToArray();
		}

		// startIndex counts from 1, as the GREE people API does.
		public static void LoadFriends(string userId, int startIndex, int count, Action<User[]> onSuccess, Action<string> onFailure)
		{
			if (!Authorizer.IsAuthorized() || userId != Authorizer.LocalUserId)
			{
				onFailure("not authorized");
				return;
			}
			User[] all = AllFriends();
			int from = Math.Max(startIndex - 1, 0);
			int n = Math.Max(Math.Min(count, all.Length - from), 0);
			User[] page = new User[n];
			Array.Copy(all, from, page, 0, n);
			onSuccess(page);
		}

		public void LoadThumbnail(ImageSize size, Action<Texture2D> onSuccess, Action<string> onFailure)
		{
			// This stub ignores size and always gives a blank 48×48 texture, whereas the GREE SDK
			// loads the user's actual thumbnail image.
			onSuccess(new Texture2D(48, 48));
		}
	}

	public static class Authorizer
	{
		static User s_User;

		internal static string LocalUserId { get { return s_User == null ? null : s_User.id; } }

		public static void DirectLogin(Action<User> onSuccess, Action<string> onFailure, User.UserGrade grade)
		{
			s_User = User.Local();
			onSuccess(s_User);
		}

		public static void DirectLogout(Action<bool> onSuccess, Action<string> onFailure)
		{
			if (s_User == null)
			{
				onFailure("not logged in");
				return;
			}
			s_User = null;
			onSuccess(true);
		}

		public static bool IsAuthorized()
		{
			return s_User != null;
		}
	}

	public class PaymentItem
	{
		public string itemId { get; private set; }
		public string itemName { get; private set; }
		public double unitPrice { get; private set; }
		public int quantity { get; private set; }
		public string imageUrl { get; private set; }
		public string description { get; private set; }

		public PaymentItem(string itemId, string itemName, double unitPrice, int quantity, string imageUrl, string description)
		{
			this.itemId = itemId;
			this.itemName = itemName;
			this.unitPrice = unitPrice;
			this.quantity = quantity;
			this.imageUrl = imageUrl;
			this.description = description;
		}
	}

	public static class Wallet
	{
		static int s_PaymentCount;

		// Whether a payment dialog is paid. Only a test's own code sets it; otherwise it is cancelled.
		public static bool Pays { get; set; }

		public static void RequestPayment(List<PaymentItem> items, string message, string callbackUrl,
			Action<string> onSuccess, Action<string> onFailure, Action onOpen, Action onClose)
		{
			if (!Authorizer.IsAuthorized() || items == null || items.Count == 0)
			{
				onFailure("payment refused");
				return;
			}
			onOpen();
			if (Pays)
				onSuccess("payment-" + (++s_PaymentCount));
			onClose();
		}
	}

	public static class Widget
	{
		public static bool IsShown { get; private set; }

		public static void Show(WidgetPosition position, bool expandable, bool friend)
		{
			IsShown = true;
		}

		public static void Dismiss()
		{
			IsShown = false;
		}
	}
}
