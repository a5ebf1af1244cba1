using Intuit.Payroll.ServiceGateway.Api;

/// <summary>
/// Picks up the transaction response list after the handlers have run.
/// </summary>
internal class TransactionListHandler : HandlerCollectionBase
{
	/// <summary>
	/// The transaction responses.
	/// </summary>
	private IEFPTransactionResponseList responses;

	/// <summary>
	/// Reads the transaction response list from the shared state.
	/// </summary>
	protected override void ExecuteTransaction()
	{
		responses = (IEFPTransactionResponseList)context[WorkflowStage.Third];
	}

	/// <summary>
	/// Gets the transaction responses.
	/// </summary>
	/// <returns>The transaction response list.</returns>
	public IEFPTransactionResponseList GetTransactionResponses()
	{
		return responses;
	}
}
