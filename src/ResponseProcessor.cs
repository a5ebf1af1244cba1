using System;
using System.Collections;
using System.Collections.Generic;
using Intuit.Services.EFE;
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.ServiceGateway.Messaging;

/// <summary>
/// Serve as a container for tranform helpers that take an IEFPTransaction 
/// and wrap it in a particular service request or response and deposit it 
/// into a Hashtable under the appropriate key.
/// </summary>
internal class ResponseProcessor : 
   IErrorHandler
{
    public void ProcessRequest(Hashtable inputHash, Hashtable outputHash)
    {
        TransformRequest(inputHash, outputHash);
    }

    void IErrorHandler.CaptureState(Hashtable inputHash, Hashtable outputHash)
    {
        ProcessRequest(inputHash, outputHash);
    }

    private void TransformRequest(Hashtable inputHash, Hashtable outputHash)
     {
         IEFPServiceCredentials clientCredentials = (IEFPServiceCredentials)inputHash[WorkflowStage.First];
         
         // Construct Sender Information and put it in a repository
         SenderInfoType senderParticipant = SenderInfoBuilder.BuildSenderInfo( clientCredentials);
         inputHash.Add( WorkflowStage.Fifth, senderParticipant );
    }
    
    public void RestoreState(Hashtable inputHash, Hashtable outputHash)
    {
        EfeMessageType[] efeResponses = (EfeMessageType[])outputHash[WorkflowStage.Sixth];
         
         // Load services bound response types into the standard EFP container
         // Create a new Response List object
         IEFPTransactionResponseList results = new EFPTransactionResponseList();
         
         if( efeResponses != null )
         {
            ArrayList sortedMessages = ArrayList.Adapter(efeResponses);
            sortedMessages.Sort( new TokenIdComparer() );
         
            // Map services bound responses to our standard
            //   response and then add them to the response list
            foreach (EfeMessageType currentEfeMessage in sortedMessages)
            {
                if (currentEfeMessage != null)
                {
                    IEFPTransactionResponse response = ResponseTypeMapper.MapEfeMessageType(currentEfeMessage);
                    results.Add(response);
                }
            }
         }
         
         outputHash.Add( WorkflowStage.Third, results );
    }

    public bool ShouldRetry(Exception e)
    {
        return false;
    }
}
