/*
 * Evaluates one configured guide condition. The type and id fields select which game value to
 * read, value is parsed as the threshold, and op is a string of comparison characters applied by
 * the compare_str overloads. IsYes returns false for any type and id pair it does not handle.
 */
namespace Tornevex
{
	using Tornevex;

	public class GuideCondition
	{
		/// <summary>
		/// Each character is tested and the results are OR'd: '&gt;' means greater, '&lt;' means
		/// less, and any other character means equality. So "&gt;=" means greater or equal, and an
		/// empty op always fails.
		/// </summary>
		public string op;

		public string str;

		public int type;

		public int id;

		/// <summary>
		/// Threshold text, parsed with int.Parse (which throws on non-numeric text), or as a
		/// BigInteger for gold.
		/// </summary>
		public string value;

		public bool IsYes()
		{
			bool result = false;
			switch (type)
			{
			case 0:
				if (id == 1)
				{
					result = compare_str(Singleton<LevelData>.Instance.GetCurLevel(), int.Parse(value), op);
				}
				if (id == 2)
				{
					result = compare_str(Singleton<StatisticsData>.Instance.GetMaxLevel(), int.Parse(value), op);
				}
				if (id == 3)
				{
					result = compare_str(Singleton<StatisticsData>.Instance.GetRebornTimes(), int.Parse(value), op);
				}
				if (id == 4)
				{
					result = compare_str(Singleton<FuwenData>.Instance.CallFuwenToMoney(1), int.Parse(value), op);
				}
				if (id == 5)
				{
					result = compare_str(Singleton<ArenaData>.Instance.GetTeam().Count, int.Parse(value), op);
				}
				if (id == 6)
				{
					result = compare_str(Singleton<EquipData>.Instance.GetLv(1), int.Parse(value), op);
					// Id 6 additionally requires the level for slot 2 to equal exactly 0.
					result = result && compare_str(Singleton<EquipData>.Instance.GetLv(2), int.Parse("0"), "=");
				}
				if (id == 7)
				{
					result = compare_str(Singleton<PetData>.Instance.GetLv(), int.Parse(value), op);
				}
				if (id == 9)
				{
					result = compare_str(Singleton<PetData>.Instance.GetCurPartnerId(), int.Parse(value), op);
				}
				if (id == 8)
				{
					// Ids 8 and 11 ignore op and use the lookup result directly.
					result = Singleton<GuideData>.Instance.IsGuideDone(int.Parse(value));
				}
				if (id == 10)
				{
					result = compare_str(Singleton<TaskData>.Instance.GetCurPowerNum(), int.Parse(value), op);
				}
				if (id == 11)
				{
					result = Singleton<PetData>.Instance.isHaveBB(int.Parse(value));
				}
				if (id == 12)
				{
					result = compare_str(GlobalVar.Me.totemData.ownList.Count, int.Parse(value), op);
				}
				break;
			case 1:
				if (id == 90001)
				{
					result = compare_str(Singleton<MoneyData>.Instance.GetMoney(), int.Parse(value), op);
				}
				if (id == 90002)
				{
					// Gold is compared as BigInteger, so thresholds beyond int range are accepted.
					result = compare_str(Singleton<MoneyData>.Instance.GetGold(), new BigInteger(value), op);
				}
				break;
			case 5:
				// Ids above 51000 read a chip count for id - 1000 (e.g. 51005 reads 50005); other
				// ids read the card level for id itself.
				if (id > 51000)
				{
					result = compare_str(Singleton<CardData>.Instance.GetCardChip(id - 1000), int.Parse(value), op);
				}
				else
				{
					result = compare_str(Singleton<CardData>.Instance.GetLevel(id), int.Parse(value), op);
				}
				break;
			}
			return result;
		}

		private bool compare_str(int value1, int value2, string ops)
		{
			bool flag = false;
			string text = ops;
			foreach (char op in text)
			{
				// The || short-circuits, so the remaining characters are skipped once one matches.
				flag = flag || compare_char(value1, value2, op);
			}
			return flag;
		}

		private bool compare_char(int value1, int value2, char op)
		{
			if (op == '>')
			{
				return value1 > value2;
			}
			if (op == '<')
			{
				return value1 < value2;
			}
			// Any character other than '>' or '<' falls through to an equality test.
			return value1 == value2;
		}

		private bool compare_str(BigInteger value1, BigInteger value2, string ops)
		{
			bool flag = false;
			string text = ops;
			foreach (char op in text)
			{
				flag = flag || compare_char(value1, value2, op);
			}
			return flag;
		}

		private bool compare_char(BigInteger value1, BigInteger value2, char op)
		{
			if (op == '>')
			{
				return value1 > value2;
			}
			if (op == '<')
			{
				return value1 < value2;
			}
			return value1 == value2;
		}

		private bool compare_str(long value1, long value2, string ops)
		{
			bool flag = false;
			string text = ops;
			foreach (char op in text)
			{
				flag = flag || compare_char(value1, value2, op);
			}
			return flag;
		}

		private bool compare_char(long value1, long value2, char op)
		{
			if (op == '>')
			{
				return value1 > value2;
			}
			if (op == '<')
			{
				return value1 < value2;
			}
			return value1 == value2;
		}
	}
}
