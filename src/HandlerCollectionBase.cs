using System;
using System.Collections;
using Intuit.Payroll.ServiceGateway.Api;

/// <summary>
/// Runs a list of handlers against a shared state and reports the progress.
/// </summary>
internal abstract class HandlerCollectionBase : GatewayComponent
{
	/// <summary>
	/// The handlers to run.
	/// </summary>
	private ArrayList handlers;

	/// <summary>
	/// The state shared by the handlers during a run.
	/// </summary>
	protected Hashtable context;

	/// <summary>
	/// Constructs a HandlerCollectionBase.
	/// </summary>
	public HandlerCollectionBase()
	{
		handlers = new ArrayList(10);
		context = new Hashtable();
	}

	/// <summary>
	/// Adds a handler to the list of handlers.
	/// </summary>
	/// <param name="handler">The handler to add.</param>
	public void AddHandler(IErrorHandler handler)
	{
		handlers.Add(handler);
	}

	/// <summary>
	/// Removes a handler from the list.
	/// </summary>
	/// <param name="handler">The handler to remove.</param>
	public void RemoveHandler(IErrorHandler handler)
	{
		handlers.Remove(handler);
	}

	/// <summary>
	/// Clears every handler.
	/// </summary>
	public void ClearHandlers()
	{
		handlers.Clear();
	}

	/// <summary>
	/// Gets the number of handlers.
	/// </summary>
	/// <returns>The count of the handlers.</returns>
	public int GetHandlerCount()
	{
		return handlers.Count;
	}

	/// <summary>
	/// Lets every handler capture the state in order, then restore it in reverse order.
	/// </summary>
	/// <param name="initialState">The initial state.</param>
	public void RunHandlers(Hashtable initialState)
	{
		context.Clear();
		int total = handlers.Count * 2;
		decimal stepSize = total == 0 ? 0 : decimal.Divide( 1, total );
		decimal percent = decimal.Multiply( stepSize, 100 );
		int stepPercent = decimal.ToInt32( percent );
		int currentStep = 0;
		this.ReportProgress( 0, String.Empty );
		try
		{
			for( int i = 0; i < handlers.Count; i++ )
			{
				IErrorHandler handler = (IErrorHandler)handlers[i];
				handler.CaptureState(initialState, context);
				this.ReportProgress( currentStep++ * stepPercent, currentStep.ToString() );
			}
			for( int i = handlers.Count - 1; i >= 0; i-- )
			{
				IErrorHandler handler = (IErrorHandler)handlers[i];
				handler.RestoreState(initialState, context);
				this.ReportProgress( currentStep++ * stepPercent, currentStep.ToString() );
			}
		}
		catch(Exception e)
		{
			HandleError(e);
		}
		this.ReportProgress( 100, String.Empty );
		this.ExecuteTransaction();
	}

	/// <summary>
	/// Fires a progress event; a progress of 100 marks the event as complete.
	/// </summary>
	/// <param name="progress">The progress amount.</param>
	/// <param name="message">The message of the progress.</param>
	protected void ReportProgress( int progress, string message )
	{
		EFPEventMediator mediator = EFPEventMediator.GetInstance();
		EFPProgressEventArgs args = new EFPProgressEventArgs( progress, message );
		if ( progress == 100 ) { args.Complete = true; }
		mediator.FireGatewayProgressEvent( args );
	}

	/// <summary>
	/// Offers the exception to every handler and rethrows it when none of them accepts it.
	/// </summary>
	/// <param name="exception">The exception.</param>
	protected void HandleError(Exception exception)
	{
		for( int i = 0; i < handlers.Count; i++ )
		{
			IErrorHandler handler = (IErrorHandler)handlers[i];
			if ( handler.ShouldRetry(exception) )
			{
				return;
			}
		}
		throw exception;
	}
}
