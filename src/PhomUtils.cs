/*
 * Sorting and grouping helpers for a Phom hand, plus layout constants, colours and card movement
 * tweens. The arrange routines move same-rank groups and same-suit rank runs to the front of a
 * List<ICard>. An out count reports how many leading cards form melds, so later passes work only
 * on the suffix after that count. Suffix overloads copy list[limit..], rearrange the copy, then
 * append it with InsertListAtLast, which leaves the prefix in place. Most passes compare only
 * neighbours, so ArrangeCardsDecrease runs first to put cards in descending cardId order.
 */
using UnityEngine;
using System.Collections.Generic;

public class PhomUtils {
	public static int maxWidth = 2560;
	public static int maxHeight = 1440;
	/// <summary>
	/// Computed once, when the class is initialised, from the screen size at that moment; a
	/// 1280-pixel-wide screen gives 0.5.
	/// </summary>
	public static float scaleWidth = (float)Screen.width / maxWidth;
	public static float scaleHeigh = (float)Screen.height / maxHeight;

	//*********************************** CARD ************************************
	public static float SCALE_CUR_CARD = 0.5f;
	public static float SCALE_CUR_OPPOSITE = 0.35f;
	public static float DELTA_X_DEAL_CARD = 120f;
	public static float DELTA_Y_CARD_TAKE_MINE = 50f;
	public static float DELTA_Y_CARD_FINISH = 55f;
	public static float DELTA_X_CARD_TAKE_MINE = 50f;
	public static float DELTA_X_DEAL_CARD_DANH = 45f;
	public static float DELTA_Y_CLICKED = 45f;
	public static float SPACE_Y_ARROW = 165f;
	public static float FADE_BUTTON = 0.9f;
	public static float TIME_MOVE_CARD = 0.6f;
	public static float TIME_ARROW = 0.8f;
	public static float TIME_MOVE_CARD_DEAL = 0.06f;
	public static float DELTA_Y_CARD_ARROW = 30f;

	public static string NAME_PHOM_CANVAS = "GamePhomCanvas";
	public static string NAME_CARD_PHOM = "PhomCardGame";

	public static float SCALE_BUTTON_GUI = 0.8f;

	public static Color COLOR_ADD_MONEY = new Color (0, 148 / 255f, 253 / 255f);
	public static Color COLOR_SUB_MONEY = new Color (1, 46 / 255f, 46 / 255f);

	public static Color COLOR_HANG_NONHAT = Color.white;
	public static Color COLOR_HANG_NHAT = Color.yellow;
	public static Color COLOR_BG_HANG_BIG_NHAT = Color.red;
	public static Color COLOR_BG_HANG_BIG_NONHAT = new Color (0, 148 / 255f, 253 / 255f);
	public static Color COLOR_TEXT_HANG_BIG_NHAT = Color.yellow;
	public static Color COLOR_TEXT_HANG_BIG_NONHAT = Color.white;

	//*********************** END *******************

	public static float FADED_ONDRAG_CARD = 0.7f;
	public static Color COLOR_HOVER_DRAG = new Color (0.85f, 0.85f, 0.85f);

	#region MIX CARDS  HANDAl ARRANGE CARDS
	/// <summary>
	/// In-place Fisher–Yates shuffle: Unity's integer Random.Range excludes its upper bound, so r
	/// lies in i..Length-1 and each slot is filled from the entries not yet placed.
	/// </summary>
	public static void MixCards(int[] array){
		for(int i=0; i<array.Length; i++){
			int temp = array[i];
			int r = Random.Range(i, array.Length);
			array[i] = array[r];
			array[r] = temp;
		}
	}

	/// <summary>
	/// Same shuffle as the array overload, applied to the list in place.
	/// </summary>
	public static void MixCards(List<ICard> list){
		for(int i=0; i<list.Count; i++){
			ICard temp = list[i];
			int r = Random.Range(i, list.Count);
			list[i] = list[r];
			list[r] = temp;
		}
	}

	//*********************** END *******************

	public static void ArrangePositionCards(List<ICard> mine, List<ICard> other){
		// For each card in other, finds the same cardId in mine and swaps it into slot i, both on
		// screen through SwapPosOtherObject and in the list. The first other.Count entries of mine
		// end up in other's order, so mine must hold at least other.Count cards because mine[i] is
		// read.
		for(int i=0; i < other.Count; i++){
			for(int j=0; j < mine.Count; j++){
				if(mine[j].cardId == other[i].cardId){
					mine[j].gameObj.GetComponent<CardPhomTexture>().SwapPosOtherObject(mine[i].gameObj);
					// Moves the matched card toward the end of its sibling order so it renders
					// over the others.
					mine[j].gameObj.transform.SetSiblingIndex (99);
					ICard temp = mine[i];
					mine[i] = mine[j];
					mine[j] = temp;
					break;
				}
			}
		}
	}

	public static void ArrangePositionCards(List<ICard> mine, Vector3 toPosition){
		for(int i=0; i < mine.Count; i++){
			mine[i].gameObj.transform.SetSiblingIndex (99);
			// Clears isActive before the tween starts; with three cards the x offsets come out as
			// -1, 0 and +1 times KHOANG_CACH_X4, since i + 0.5 - 1.5 gives -1 for i = 0.
			mine[i].gameObj.GetComponent<CardPhomTexture>().isActive = false;
			// Centres the row on toPosition.
			iTween.MoveTo(mine[i].gameObj, iTween.Hash("x", toPosition.x + GamePlayPhomView.KHOANG_CACH_X4 * (i + 0.5 - mine.Count / 2f), "y", toPosition.y, "islocal", true, "time", TIME_MOVE_CARD, "oncomplete", "OnCompleteMove", "oncompleteparams", true));
		}
	}

	/// <summary>
	/// Picks which meld kind is extracted first; limit returns how many leading cards ended up in
	/// melds.
	/// </summary>
	public static void ArrangeCardsOptimize(ref List<ICard> list, out int limit, bool value, bool isSanh){
		limit = 0;
		if(isSanh){
			ArrangeCardsOptimizeWithSanh(ref list, out limit, value);
		}else{
			ArrangeCardsOptimizeWithDoi(ref list, out limit, value);
		}
	}

	/// <summary>
	/// Same-rank melds first, then same-suit runs on the remainder, then ArrangePhomDoiWithSanh;
	/// each stage adds to limit and returns once every card is in a meld. With value true it stops
	/// after the meld stages, otherwise it groups leftover pairs and then slots lone cards next to
	/// a card they can run with.
	/// </summary>
	public static void ArrangeCardsOptimizeWithDoi(ref List<ICard> list, out int limit, bool value){
		limit = 0;
		int tmpX = 0;
		// get Doi
		ArrangeCardsDecrease(ref list);
		ArrangeCardsByDoi(ref list);
		ArrangeCardsByPhomDoiFirst(ref list, out tmpX);
		limit +=  tmpX;

		if(limit >= list.Count){
			return;
		}
		// get Sanh
		ArrangeCardsDecrease(ref list, limit);
		ArrangeCardsBySanh(ref list, limit);
		ArrangeCardsByPhomSanhFirst(ref list, limit, out tmpX);
		limit += tmpX;
		if(limit >= list.Count){
			return;
		}
		// get Phom Doi + Sanh
		ArrangePhomDoiWithSanh(ref list, limit, out tmpX);
		limit +=  tmpX;
		if(limit >= list.Count){
			return;
		}
		if(value){
			return;
		}
			
		// Get Doi Sanh
		ArrangeCardsDecrease(ref list, limit);
		ArrangeCardsByDoi(ref list, limit);
		// Cards after the last equal-rank pair in the suffix are ordered by run and moved to the
		// end.
		List<ICard> other = GetCardsAloneChuaSanh(list, limit);
		if(other != null){
			ArrangeCardsBySanh(ref other);
			InsertListAtLast(ref list, other);
		}

		// The tail left after pairs and two-card runs; ArrangeCardsByDoiSanh expects exactly these
		// cards at the end of the suffix.
		other = GetCardsFAChuaSanh(GetCardsAloneChuaSanh(list, limit));
		if(other != null){
			ArrangeCardsByDoiSanh(ref list, other, limit);
		}
	}

	/// <summary>
	/// Mirror of the other order: runs first, then same-rank melds, with no ArrangePhomDoiWithSanh
	/// stage.
	/// </summary>
	public static void ArrangeCardsOptimizeWithSanh(ref List<ICard> list, out int limit, bool value){
		limit = 0;
		int tmpX = 0;
		// get Sanh
		ArrangeCardsDecrease(ref list, limit);
		ArrangeCardsBySanh(ref list, limit);
		ArrangeCardsByPhomSanhFirst(ref list, limit, out tmpX);
		limit +=  tmpX;
		if(limit >= list.Count){
			return;
		}

		// get Doi
		ArrangeCardsDecrease(ref list, limit);
		ArrangeCardsByDoi(ref list, limit);
		ArrangeCardsByPhomDoiFirst(ref list, limit, out tmpX);
		limit +=  tmpX;
		if(limit >= list.Count){
			return;
		}
		if(value){
			return;
		}

		// Get Sanh Doi
		ArrangeCardsDecrease(ref list, limit);
		ArrangeCardsBySanh(ref list, limit);
		// Cards after the last two-card run in the suffix get pair grouping and go to the end.
		List<ICard> other = GetCardsAloneChuaDoi(list, limit);
		if(other != null){
			ArrangeCardsByDoi(ref other);
			InsertListAtLast(ref list, other);
		}

		// other already holds only tail cards of the suffix, so index 0 is passed instead of
		// limit.
		other = GetCardsAloneChuaSanh(other, 0);
		if(other != null){
			ArrangeCardsBySanhDoi(ref list, other, limit);
		}
	}

	/// <summary>
	/// Works on the suffix from limit, whose last other.Count cards must be other in order;
	/// checkSub is the size of the head before them. Each other card, from the last, is inserted
	/// after the first head card it runs with in either order. Its old slot has moved up by one,
	/// hence checkSub + j + 1, and the head grows by one. Needs at least two head cards.
	/// </summary>
	public static void ArrangeCardsByDoiSanh(ref List<ICard> list, List<ICard> other, int limit){
		List<ICard> tmp = new List<ICard>(list.GetRange(limit, list.Count - limit));
		int j = other.Count - 1;
		int checkSub = tmp.Count - other.Count;
		if(checkSub < 2 || other.Count < 1){
			return;
		}
		for(; j >= 0; j--){
			for(int k = 0; k < checkSub; k++){
				if(Check2CardIsSanh(other[j], tmp[k]) || Check2CardIsSanh(tmp[k], other[j])){
					tmp.Insert(k + 1, other[j]);
					tmp.RemoveAt(checkSub + j + 1);
					checkSub++;
					break;
				}
			}	
		}
		InsertListAtLast(ref list, tmp);
	}

	/// <summary>
	/// Same as ArrangeCardsByDoiSanh, but each tail card goes after the first head card of equal
	/// rank.
	/// </summary>
	public static void ArrangeCardsBySanhDoi(ref List<ICard> list, List<ICard> other, int limit){
		List<ICard> tmp = new List<ICard>(list.GetRange(limit, list.Count - limit));
		int j = other.Count - 1;
		int checkSub = tmp.Count - other.Count;
		if(checkSub < 2 || other.Count < 1){
			return;
		}
		for( ; j >= 0; j--){
			for(int k=0; k < checkSub; k++){
				if(Check2CardIsDoi(other[j], tmp[k])){
					tmp.Insert(k + 1, other[j]);
					tmp.RemoveAt(checkSub + j + 1);
					checkSub++;
					break;
				}
			}	
		}
		InsertListAtLast(ref list, tmp);
	}

	/// <summary>
	/// Exchange sort into ascending cardId, then reversed, so the list ends up in descending cardId
	/// order in place.
	/// </summary>
	public static void ArrangeCardsDecrease(ref List<ICard> list){
		for(int i = 0; i < list.Count; i++){
			for(int k = i + 1; k < list.Count; k++){
				if(list[i].cardId > list[k].cardId){
					ICard tmp = list[i];
					list[i] = list[k];
					list[k] = tmp;
				}
			}
		}
		list.Reverse ();
	}

	/// <summary>
	/// Sorts only list[limit..]; InsertListAtLast keeps the prefix where it is and puts the sorted
	/// copy after it.
	/// </summary>
	public static void ArrangeCardsDecrease(ref List<ICard> list, int limit){
		List<ICard> tmp = new List<ICard>(list.GetRange (limit, list.Count - limit));
		ArrangeCardsDecrease (ref tmp);
		InsertListAtLast(ref list, tmp);
	}

	public static void ArrangeCardsByDoi(ref List<ICard> list, int limit){
		List<ICard> tmp = new List<ICard>(list.GetRange (limit, list.Count - limit));
		ArrangeCardsByDoi (ref tmp);
		InsertListAtLast(ref list, tmp);
	}

	// Doi Array IDCard
	public static void ArrangeCardsByDoi(ref List<ICard> list){
		// Walks from the end comparing each card with its neighbours in list, so equal ranks must
		// already be adjacent. Each group of two to four is pulled out of listTemp and re-inserted
		// at its front in original order. subTract counts cards moved so far, the shift of every
		// still unvisited index in listTemp. Example: ranks 9,7,7,5 become 7,7,9,5.
		List<ICard> listTemp = new List<ICard> (list);
		int count = list.Count - 1;
		int subTract = 0;
		while(count > 0){
			if(list[count].getRank() == list[count-1].getRank()){
				listTemp.RemoveRange (count - 1 + subTract, 2);
				listTemp.Insert (0, list [count]);
				listTemp.Insert (0, list [count - 1]);
				if(count - 2 < 0){
					break;
				}
				if(list[count].getRank () == list[count-2].getRank()){
					listTemp.RemoveAt (count + subTract);
					listTemp.Insert (0, list [count - 2]);
					if(count - 3 < 0){
						break;
					}
					if(list[count].getRank () == list[count-3].getRank()){
						listTemp.RemoveAt (count + subTract);
						listTemp.Insert (0, list [count - 3]);
						subTract += 4;
						count -= 3;
						continue;
					}
					subTract += 3;
					count -=2;
					continue;
				}
				subTract += 2;
			}
			count--;
		}
		// The caller's variable now points at the new list; the object passed in is not reordered.
		list = listTemp;
	}

	public static void ArrangeCardsBySanh(ref List<ICard> list){
		// For each card, the first later card of the same suit and one or two ranks lower is moved
		// right after it, and both are recorded. AddItem keeps one entry per rank and suit, so a
		// chain 9,8,7 is recorded as 9,8,7. Recorded cards then move to the front through
		// InsertList, and the rest keep their order after them.
		int i = 0;
		List<ICard> listTemp = new List<ICard> ();
		for(; i < list.Count - 1; i++){
			for(int k = i + 1;  k < list.Count; k++){
				if(list[i].getSuit() == list[k].getSuit()){
					if(list[i].getRank() - 1 == list[k].getRank()){
						AddItem (listTemp, list [i]);
						AddItem (listTemp, list [k]);
						MoveItem(list, k, i + 1);
						break;
					}
					if((list[i].getRank() - 2 == list[k].getRank())){
						AddItem (listTemp, list [i]);
						AddItem (listTemp, list [k]);
						MoveItem(list, k, i + 1);
						break;
					}
				}else{
					continue;
				}
			}
		}
		InsertList (ref list, listTemp);
	}

	public static void ArrangeCardsBySanh(ref List<ICard> list, int limit){
		List<ICard> tmp = new List<ICard>(list.GetRange (limit, list.Count - limit));
		ArrangeCardsBySanh (ref tmp);
		InsertListAtLast(ref list, tmp);
	}

	public static void ArrangeCardsByOpposite(List<ICard> list){
		// Moves every card whose PhomCard.isOpposite is set to the front of the passed list in
		// place, keeping relative order; each entry is cast to PhomCard.
		List<ICard> listTemp = new List<ICard> ();
		for(int j=0;j < list.Count; j++){
			PhomCard tmpCard = list[j] as PhomCard;
			if(tmpCard.isOpposite){
				listTemp.Add (tmpCard);
			}
		}
		InsertList (ref list, listTemp);
	}

	/// <summary>
	/// limitOut counts meld cards found within list[limitIn..] only.
	/// </summary>
	public static void ArrangeCardsByPhomDoiFirst(ref List<ICard> list, int limitIn, out int limitOut){
		List<ICard> tmp = new List<ICard>(list.GetRange (limitIn, list.Count - limitIn));
		ArrangeCardsByPhomDoiFirst (ref tmp,out limitOut);
		InsertListAtLast(ref list, tmp);
	}

	public static void ArrangeCardsByPhomDoiFirst(ref List<ICard> list, out int limit){
		List<ICard> listTemp = new List<ICard>(list);
		List<ICard> listHandle = new List<ICard> ();
		// Scans backward from the last card, trying a window of four equal ranks before three. A
		// match moves those cards to the front of listTemp and adds to limit, otherwise the window
		// slides by one. Equal ranks must be adjacent, as after ArrangeCardsByDoi.
		int index = list.Count - 1;
		limit = 0;
		while(index > 1){
			if(listHandle.Count > 0){
				listHandle.Clear ();
			}

			// A four-card window needs index 3 or more.
			if(index > 2){
				listHandle.Add (list[index]);
				listHandle.Add (list[index - 1]);
				listHandle.Add (list[index - 2]);
				listHandle.Add (list[index - 3]);
				if(IsPhomDoi(listHandle)){
					listHandle.Reverse ();
					InsertList(ref listTemp, listHandle);
					index -= 4;
					limit += 4;
					continue;
				}
				listHandle.Clear ();
			}

			listHandle.Add (list[index]);
			listHandle.Add (list[index - 1]);
			listHandle.Add (list[index - 2]);
			listHandle.Reverse ();
			if(IsPhomDoi(listHandle)){
				InsertList(ref listTemp, listHandle);
				index -= 3;
				limit += 3;
				continue;
			}
			index--;
		}
		list = listTemp;
	}

	public static void ArrangeCardsByPhomSanhFirst(ref List<ICard> list, out int limit){
		List<ICard> listTemp = new List<ICard>(list);
		List<ICard> listHandle = new List<ICard> ();
		// From each position, walks toward the front while the previous card has the same suit and
		// exactly one rank more; a chain of three or more moves to the front in descending order
		// and adds to limit. Example: ranks 5,4,3 of one suit at indexes 0..2 give one run and
		// limit 3.
		int index = list.Count - 1;
		limit = 0;
		while(index > 1){
			if(listHandle.Count > 0){
				listHandle.Clear ();
			}
			listHandle.Add (list[index]);
			for (int j = index; j > 0; j--){
				if(list[j].getSuit() == list[j-1].getSuit()){
					if(list[j].getRank() + 1 == list[j-1].getRank()){
						listHandle.Add (list[j - 1]);
					}else{
						break;
					}
				}else{
					break;
				}
			}
			if(listHandle.Count > 2){
				listHandle.Reverse ();
				InsertList(ref listTemp, listHandle);
				limit += listHandle.Count;
				index -= listHandle.Count;
			}else{
				index--;
			}
		}
		list = listTemp;
	}

	public static void ArrangeCardsByPhomSanhFirst(ref List<ICard> list, int limitIn, out int limitOut){
		List<ICard> tmp = new List<ICard>(list.GetRange (limitIn, list.Count - limitIn));
		ArrangeCardsByPhomSanhFirst (ref tmp, out limitOut);
		InsertListAtLast(ref list, tmp);
	}

	// list after arrange by like DOI or SANH
	public static List<ICard> GetCardsAloneChuaSanh(List<ICard> list){
		// Returns a new list of the cards after the last adjacent pair of equal rank; with fewer
		// than two cards or no such pair it returns the same list object.
		if(list.Count < 2){
			return list;
		}
		for(int i = list.Count - 1; i > 0; i --){
			if(list[i].getRank () == list[i-1].getRank()){
				return list.GetRange(i + 1, list.Count - (i + 1));
			}
		}
		return list;
	}
	public static List<ICard> GetCardsAloneChuaSanh(List<ICard> list, int limitIn){
		List<ICard> tmp = new List<ICard>(list.GetRange (limitIn, list.Count - limitIn));
		return  GetCardsAloneChuaSanh (tmp);
	}

	/// <summary>
	/// Returns the cards after the last two-card run.
	/// </summary>
	public static List<ICard> GetCardsAloneChuaDoi(List<ICard> list){

		// Neighbours are tested with Check2CardIsSanh, so the earlier card must be one or two
		// ranks above in the same suit; with no match the same list object comes back.
		if(list.Count < 2){
			return list;
		}
		for(int i = list.Count-1; i > 0; i --){
			if(Check2CardIsSanh(list[i-1], list[i])){
				return list.GetRange(i + 1, list.Count - i - 1);
			}
		}
		return list;
	}
	public static List<ICard> GetCardsAloneChuaDoi(List<ICard> list, int limitIn){
		List<ICard> tmp = new List<ICard>(list.GetRange (limitIn, list.Count - limitIn));
		return GetCardsAloneChuaDoi (tmp);
	}

	/// <summary>
	/// Same test and result as GetCardsAloneChuaDoi.
	/// </summary>
	public static List<ICard>  GetCardsFAChuaSanh(List<ICard> list){
		if(list.Count < 2){
			return list;
		}
		for(int i=list.Count-1;i>0;i--){
			if(Check2CardIsSanh(list[i-1],list[i])){
				return list.GetRange(i+1,list.Count-i-1);
			}
		}
		return list;

	}

	/// <summary>
	/// Scanning from the second-to-last card back, returns the cards after the first position whose
	/// rank differs from the card before it. Example: ranks 5,5,3,3 give the last card only, and
	/// two cards come back unchanged.
	/// </summary>
	public static List<ICard> GetCardsFAChuaDoi(List<ICard> list){
		if(list.Count < 2){
			return list;
		}
		for(int i=list.Count-2;i>0;i--){

			if(list[i].getRank()!=list[i-1].getRank()){
				return list.GetRange(i+1,list.Count-i-1);
			}
		}
		return list;

	}

	public static void PrintCards(List<ICard> list, string sign){
		for(int i = 0; i < list.Count; i++){
			Debug.Log (sign + " ID = " + list [i].cardId + " rank - " + (list[i].getRank() + 1) + " suit - " + list[i].getSuit());
		}
	}

	public static void PrintCard(ICard card, string sign){
		Debug.Log (sign + " ID = " + card.cardId + " rank - " + (card.getRank() + 1) + " suit - " + card.getSuit());
	}

	public static void Print(string str){
		Debug.Log (str);
	}

	public static void SwapItem(List<int> list, int indexA, int indexB){
		int tmp = list[indexA];
		list [indexA] = list [indexB];
		list [indexB] = tmp;
	}

	/// <summary>
	/// Removes by value, so List.Remove takes out the first matching entry; newIndex refers to the
	/// list after that removal.
	/// </summary>
	public static void MoveItem(List<ICard> list, int oldIndex, int newIndex){
		ICard item = list[oldIndex];
		list.Remove (item);
		list.Insert (newIndex, item);
	}

	/// <summary>
	/// An existing entry with the same rank and suit is dropped before appending, so a repeated
	/// card moves to the end instead of appearing twice.
	/// </summary>
	public static void AddItem(List<ICard> list, ICard card){
		for(int i = 0; i < list.Count; i++){
			if(card.getRank () == list [i].getRank () && card.getSuit() == list [i].getSuit()){
				list.RemoveAt (i);
				break;
			}
		}
		list.Add (card);
	}

	/// <summary>
	/// Puts other at the front, then for each of those cards removes the first later entry with the
	/// same rank and suit, so cards already in list move rather than duplicate; matching is by rank
	/// and suit, not cardId.
	/// </summary>
	public static void InsertList(ref List<ICard> list, List<ICard> other){
		list.InsertRange (0, other);
		for(int i = 0; i < other.Count; i++){
			for(int j = other.Count; j < list.Count; j++){
				if(list[i].getRank () == list[j].getRank() && list[i].getSuit() == list[j].getSuit()){
					list.RemoveAt (j);
					break;
				}
			}	
		}
	}

	/// <summary>
	/// Appends other, then for each of its cards removes the first matching cardId in the original
	/// part, so list becomes its remaining cards in order followed by other; the suffix helpers
	/// rely on this to keep their prefix in place.
	/// </summary>
	public static void InsertListAtLast(ref List<ICard> list, List<ICard> other){
		list.AddRange (other);
		for(int i = 0; i < other.Count; i++){
			for(int j = 0; j < list.Count - other.Count; j++){
				if(other[i].cardId == list[j].cardId){
					list.RemoveAt (j);
					break;
				}
			}	
		}
	}

	/// <summary>
	/// Inserts other at index, then for each of its cards removes one entry with the same cardId,
	/// searching backward from list.Count - other.Count - 1.
	/// </summary>
	public static void InsertListAtIndex(ref List<ICard> list, List<ICard> other, int index){
		list.InsertRange (index, other);
		for(int i = 0; i < other.Count; i++){
			for (int j = list.Count - other.Count - 1; j >= 0; j--) {
				if (other [i].cardId == list [j].cardId) {
					list.RemoveAt (j);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Checks only the first three cards, and the fourth when present, for one shared rank; entries
	/// past index 3 are ignored.
	/// </summary>
	public static bool IsPhomDoi(List<ICard> list){
		if(list.Count < 3){
			return false;
		}
		if(list[0].getRank() == list[1].getRank() && list[2].getRank() == list[0].getRank()){
			if(list.Count > 3){
				if(list[3].getRank () == list[0].getRank()){
					return true;
				}else{
					return false;
				}
			}
			return true;
		}else{
			return false;
		}
	}

	/// <summary>
	/// Sorts the given list in place by descending cardId, so the caller's list is reordered; then
	/// every neighbour must share a suit and step down by exactly one rank.
	/// </summary>
	public static bool IsPhomSanh(List<ICard> list){
		if(list.Count < 3){
			return false;
		}
		ArrangeCardsDecrease (ref list);
		for(int i = 1; i < list.Count - 1; i++){
			if(list[i - 1].getSuit() != list[i].getSuit() || list[i].getSuit() != list[i + 1].getSuit()){
				return false;
			}
			if(list[i].getRank() - 1 != list[i+1].getRank() || list[i-1].getRank() - 1 != list[i].getRank()){
				return false;
			}
		}
		return true;
	}

	public static bool Check2CardIsSanh(ICard card1, ICard card2){
		if(card1.getSuit() != card2.getSuit()){
			return false;
		}
		if(card1.getRank() - 1 == card2.getRank() || card1.getRank() - 2 == card2.getRank()){
			return true;
		}
		return false;
	}

	public static bool Check2CardIsDoi(ICard card1, ICard card2){
		if(card1.getRank () == card2.getRank()){
			return true;
		}
		return false;
	}

	/// <summary>
	/// Needs at least four cards in the meld prefix list[0..limit). After regrouping that prefix,
	/// each group of four is checked card by card against the suffix. The first card that completes
	/// a run of three or more leaves its group, which keeps three cards, and the run goes to the
	/// front. tmpX is the run length minus one, the suffix cards now in melds.
	/// </summary>
	public static void ArrangePhomDoiWithSanh(ref List<ICard> list, int limit, out int tmpX){
		tmpX = 0;
		if(limit < 4){
			return;
		}
		List<ICard> tmpCardsDoi = new List<ICard>(list.GetRange (0, limit));
		ArrangeCardsDecrease (ref tmpCardsDoi);
		ArrangeCardsByDoi (ref tmpCardsDoi);
		int tmpSplit = 0;
		ArrangeCardsByPhomDoiFirst(ref tmpCardsDoi, out tmpSplit);
		if(tmpSplit < 4){
			return;
		}
		List<ICard> tmpCardSanh = new List<ICard> (list.GetRange (limit, list.Count - limit));
		// Steps four past a group of four and three past a group of three, following the grouping
		// ArrangeCardsByPhomDoiFirst left at the front.
		for(int i = 0; i < tmpSplit - 1; i += IsPhomDoi(tmpCardsDoi.GetRange(i, 4)) ? 4 : 3){
			if(tmpCardsDoi.Count < i+4){
				break;
			}
			if(IsPhomDoi(tmpCardsDoi.GetRange(i ,4))){
				List<ICard> tmp = new List<ICard> (tmpCardsDoi.GetRange (i, 4));
				List<ICard> tmpCheck = new List<ICard> ();
				for(int j = 0; j < tmp.Count; j++){
					tmpCheck.Clear ();
					tmpCheck = GetCardsCan4PhomSanh (tmp[j], tmpCardSanh);
					if(tmpCheck.Count > 2){
						tmpCardsDoi.RemoveAt (i + j);
						tmpX = tmpCheck.Count - 1;
						InsertList(ref tmpCardsDoi, tmpCheck);
						break;	
					}
				}
			}
		}
		// Moves the regrouped prefix, including any new run, to the front of list; InsertList
		// removes the run's suffix cards from later positions by rank and suit.
		InsertList (ref list, tmpCardsDoi);
	}

	/// <summary>
	/// Sorts and groups the passed list in place, then collects same-suit cards one rank above
	/// card, plus the entry before it if two above, and one rank below, plus the entry after it if
	/// two below. Example: card rank 7 with adjacent same-suit 9 and 8 returns those three, sorted
	/// by descending cardId.
	/// </summary>
	public static List<ICard> GetCardsCan4PhomSanh(ICard card, List<ICard> list){
		List<ICard> tmp = new List<ICard> ();
		tmp.Add (card);

		ArrangeCardsDecrease (ref list, 0);
		ArrangeCardsBySanh (ref list, 0);

		for(int i = 0; i < list.Count; i++){
			if(list[i].getSuit() == card.getSuit()){
				if(list[i].getRank() - 1 == card.getRank()){
					tmp.Add (list [i]);
					if(i > 0 && (list[i-1].getRank() - 2 == card.getRank() && list[i-1].getSuit() == card.getSuit())){
						tmp.Add (list [i - 1]);
					}
					continue;
				}else if(list[i].getRank() + 1 == card.getRank()){
					tmp.Add (list [i]);
					if(i + 1 < list.Count && (list[i+1].getRank() + 2 == card.getRank()) && list[i+1].getSuit() == card.getSuit()){
						tmp.Add (list [i + 1]);
					}
					continue;
				}
			}
		}

		ArrangeCardsDecrease (ref tmp, 0);
		return tmp;
	}

	#endregion
}
