/*
 * Stand-in for libo3e.pipeline, the O3E client's record processing pipeline (compression and
 * encryption of the records written to the repository), which no registry serves. The records
 * of an unencrypted transfer go to the repository as they are, so the pipeline only keeps its
 * settings; it neither compresses nor encrypts, and refuses to be made for either.
 */
#include <errno.h>
#include <stdbool.h>
#include <stdint.h>
#include <stdlib.h>

typedef struct { bool sequential; uint32_t max_threads; } pipeline;

int O3EAPI_CreateRecordProcessingPipeline(bool compress, bool encrypt, const void *key, bool use_omp,
                                          bool dvm_records, bool sequential, uint32_t max_threads, void **created)
{
    pipeline *p;
    (void)key; (void)use_omp;
    *created = NULL;
    if (compress || encrypt || dvm_records)
        return ENOTSUP;
    if (!(p = malloc(sizeof *p)))
        return ENOMEM;

    p->sequential = sequential;
    p->max_threads = max_threads;
    *created = p;
    return 0;
}

int O3EAPI_DestroyRecordProcessingPipeline(void *created)
{
    free(created);
    return 0;
}
