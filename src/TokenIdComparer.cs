/*
 * Orders messages by ascending Item.tokenId, with nulls and non-message objects placed first.
 */
using System.Collections;
using Intuit.Services.EFE;

internal class TokenIdComparer : IComparer
{
	public int Compare(object x, object y)
	{
		EfeMessageType leftMessage = x as EfeMessageType;
		EfeMessageType rightMessage = y as EfeMessageType;
		if (leftMessage != null)
		{
			if (rightMessage == null)
			{
				return 1;
			}
			// For example, token ids 3 and 5 give -1, so 3 sorts before 5.
			if (leftMessage.Item.tokenId < rightMessage.Item.tokenId)
			{
				return -1;
			}
			if (leftMessage.Item.tokenId > rightMessage.Item.tokenId)
			{
				return 1;
			}
			return 0;
		}
		if (rightMessage != null)
		{
			return -1;
		}
		return 0;
	}
}
